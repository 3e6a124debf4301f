/*
 * Listing page for media categories that binds the base listing page to a MediaCategoryTree
 * control and shows its selection check boxes only to users whose page permission is above read.
 */
using Core.DBO.Entity.Media;
using Core.Web.Objects.Controls;
using norteNia.BLL.Controls;
using norteNia.Core.Security;

namespace Core.Web.Admin.Pages.MediaCategoryPages
{
    public partial class MediaCategoryListingPage : CoreListingPage<MediaCategory>
    {
        /// <summary>
        /// Gets the category listing wrapper.
        /// </summary>
        /// <value>The listing wrapper.</value>
        protected override ICollectionEditorControl<MediaCategory> Listing
        {
            get
            {
                return MediaCategoryTree;
            }
        }

        public override int ModuleID
        {
            get
            {
                return (int)Core.DBO.Static.Modules.MediaCategoriesManagement;
            }
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // This is an enum comparison, so any permission ranking above Read shows the column
            // and Read or lower hides it.
            Listing.ShowCheckBoxColumn = PagePermissions > PermissionTypes.Read;
        }
    }
}
