/*
 * Viewer page for a MediaFile that gives its viewer control and module ID to the base viewer page
 * and adds an action for editing the file's related media categories.
 */
using Core.DBO.Entity.Media;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Controls;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Pages.MediaFilePages
{
    public partial class MediaFileViewerPage : CoreViewerPage<MediaFile>
    {
        protected override norteNia.BLL.Controls.IViewerControl<MediaFile> Viewer
        {
            get
            {
                return MediaFileViewer;
            }
        }

        public override int ModuleID
        {
            get
            {
                return (int)Core.DBO.Static.Modules.MediaFileManagement;
            }
        }

        protected override void AddActionButtons()
        {
            // Base buttons are added first, and the related-categories action then takes its tab
            // ID from the redirection parameters configuration.
            base.AddActionButtons();
            EditRelatedItemsAction<MediaFile, MediaCategory> action =
                new EditRelatedItemsAction<MediaFile, MediaCategory>(
                    this, Config<Objects.EntityUrls.Config.RedirectionParametersConfig>.Current.EditMediaFileCategoriesTabID);

            VerticalToolbar.AddButton(action);
        }
    }
}
