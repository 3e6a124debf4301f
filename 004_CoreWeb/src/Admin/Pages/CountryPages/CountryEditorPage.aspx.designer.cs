namespace Core.Web.Admin.Pages.CountryPages
{
    public partial class CountryEditorPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel CountryEditorUpdatePanel;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
        protected global::Core.Web.Admin.Controls.TabMenu.CountryTabItem DetailsTab;
        protected global::Core.Web.Admin.Controls.Editor.CountryEditor CountryEditor;
    } // CountryEditorPage
} // Core.Web.Admin.Pages.CountryPages
