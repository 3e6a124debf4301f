namespace Core.Web.Admin.Pages.MediaCategoryPages
{
    public partial class MediaCategoryListingPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel MediaCategoryListingUpdatePanel;

        protected global::Core.Web.Admin.Controls.Trees.MediaCategoryTree MediaCategoryTree;
    }
}
