namespace Core.Web.Admin.Pages.ModulePages
{
    public partial class ModuleListingPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel ModuleListingUpdatePanel;

        protected global::Core.Web.Admin.Controls.Listing.ModuleListing ModuleListing;
    }
}
