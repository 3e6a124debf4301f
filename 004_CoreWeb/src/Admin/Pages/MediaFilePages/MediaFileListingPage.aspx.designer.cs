namespace Core.Web.Admin.Pages.MediaFilePages
{
    public partial class MediaFileListingPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel MediaFileListingUpdatePanel;

        protected global::Core.Web.Admin.Controls.HorizontalToolbar TopTreeToolbar;

        protected global::norteNia.Controls.Tabs.TabContainer MediaFilesTabMenu;

        protected global::norteNia.Controls.Tabs.TabItem TreeTab;

        protected global::Core.Web.Admin.Controls.Trees.MediaFileTree MediaFileTree;

        protected global::norteNia.Controls.Tabs.TabItem ListingTab;

        protected global::Core.Web.Admin.Controls.Listing.MediaFileListing MediaFileListing;

        protected global::Core.Web.Admin.Controls.HorizontalToolbar BottomTreeToolbar;
    }
}
