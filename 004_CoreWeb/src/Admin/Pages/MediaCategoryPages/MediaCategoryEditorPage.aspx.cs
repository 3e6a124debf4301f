/*
 * Editor page for a MediaCategory: it gives the base editor page its MediaCategoryEditor control
 * and the media-categories module ID, and on init titles its details and category-files tabs from
 * the media category configuration.
 */
using Core.DBO.Config.Media;
using Core.DBO.Entity.Media;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Objects.Controls;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Pages.MediaCategoryPages
{
    public partial class MediaCategoryEditorPage : CoreEditorPage<MediaCategory>
    {
        /// <summary>
        /// Gets the category editor.
        /// </summary>
        /// <value>The editor.</value>
        protected override IEditablePlaceHolder<MediaCategory> Editor
        {
            get
            {
                return MediaCategoryEditor;
            }
        }

        public override int ModuleID
        {
            get
            {
                return (int)Core.DBO.Static.Modules.MediaCategoriesManagement;
            }
        }

        protected override void OnInit(System.EventArgs e)
        {
            // Base initialization runs first, and the tab titles are then read from the current
            // MediaCategoryConfig on every request.
            base.OnInit(e);
            MediaCategoryConfig config = Config<MediaCategoryConfig>.Current;
            DetailsTab.Title = config.DetailsTabTitle;
            MediaCategoryFilesTab.Title = config.CategoryFilesTabTitle;
        }
    }
}
