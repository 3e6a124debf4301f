namespace Core.Web.Admin.Pages.ContentPagePages
{
    public partial class ContentPageListingPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel ContentPageListingUpdatePanel;
        protected global::Core.Web.Admin.Controls.Trees.ContentPageTree ContentPageTreeControl;
    } // ContentPageListingPage
} // Core.Web.Admin.Pages.ContentPagePages
