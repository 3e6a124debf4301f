namespace Core.Web.Admin.Pages.CountryPages
{
    public partial class CountryViewerPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel CountryViewerUpdatePanel;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
        protected global::Core.Web.Admin.Controls.Viewer.CountryViewer CountryViewer;
    } // CountryViewerPage
} // Core.Web.Admin.Pages.CountryPages
