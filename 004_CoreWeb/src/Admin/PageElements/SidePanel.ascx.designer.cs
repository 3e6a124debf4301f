namespace Core.Web.Admin.PageElements
{
    public partial class SidePanel
    {
        protected MenuSubItemsView MenuSubItems;

        protected global::norteNia.Controls.Accordions.Accordion Accordion;

        protected global::norteNia.Controls.Accordions.AccordionItem CalendarItem;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl CalendarContainer;

        protected global::norteNia.Controls.Accordions.AccordionItem NotesItem;

        protected global::norteNia.BLL.Ajax.UpdatePanel NotesUpdatePane;

        protected Notes Notes;
    }
}
