/*
 * Viewer page for a MediaCategory that gives its viewer control and module ID to the base viewer
 * page and extends the vertical toolbar with an action for editing the category's related media
 * files.
 */
using Core.DBO.Entity.Media;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Controls;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Pages.MediaCategoryPages
{
    public partial class MediaCategoryViewerPage : CoreViewerPage<MediaCategory>
    {
        protected override norteNia.BLL.Controls.IViewerControl<MediaCategory> Viewer
        {
            get
            {
                return MediaCategoryViewer;
            }
        }

        public override int ModuleID
        {
            get
            {
                return (int)Core.DBO.Static.Modules.MediaCategoriesManagement;
            }
        }

        protected override void AddActionButtons()
        {
            // The base button setup runs first, then the related-files action is appended, with
            // its tab ID read from the redirection parameters configuration.
            base.AddActionButtons();
            EditRelatedItemsAction<MediaCategory, MediaFile> action =
                new EditRelatedItemsAction<MediaCategory, MediaFile>(
                    this, Config<Objects.EntityUrls.Config.RedirectionParametersConfig>.Current.EditMediaCategoryFilesTabID);

            VerticalToolbar.AddButton(action);
        }
    }
}
