namespace Core.Web.Admin.Pages.OrderItemPages
{
    public partial class OrderItemEditorPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel OrderItemEditorUpdatePanel;

        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;

        protected global::Core.Web.Admin.Controls.TabMenu.OrderItemTabItem DetailsTab;

        protected global::Core.Web.Admin.Controls.Editor.OrderItemEditor OrderItemEditor;
    }
}
