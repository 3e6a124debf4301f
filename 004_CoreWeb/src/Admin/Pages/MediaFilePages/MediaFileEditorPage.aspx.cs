/*
 * Editor page for a MediaFile: it gives the base editor page its MediaFileEditor control and the
 * media-file module ID, and on init titles the details and media-categories tabs from
 * MediaFileConfig.
 */
using Core.DBO.Config.Media;
using Core.DBO.Entity.Media;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Objects.Controls;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Pages.MediaFilePages
{
    public partial class MediaFileEditorPage : CoreEditorPage<MediaFile>
    {
        /// <summary>
        /// Gets the file editor.
        /// </summary>
        /// <value>The editor.</value>
        protected override IEditablePlaceHolder<MediaFile> Editor
        {
            get
            {
                return MediaFileEditor;
            }
        }

        public override int ModuleID
        {
            get
            {
                return (int)Core.DBO.Static.Modules.MediaFileManagement;
            }
        }

        protected override void OnInit(System.EventArgs e)
        {
            // The titles are applied after base initialization and are read again from
            // configuration on each request.
            base.OnInit(e);
            MediaFileConfig config = Config<MediaFileConfig>.Current;
            DetailsTab.Title = config.DetailsTabTitle;
            MediaFileCategoriesTab.Title = config.MediaCategoriesTabTitle;
        }
    }
}
