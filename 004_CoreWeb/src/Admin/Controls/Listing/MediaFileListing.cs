/*
 * Lists media files with a search box, a category filter and a type filter whose allowed file
 * types come from the media library configuration. It also registers a configured startup script
 * and lets callers force a reload.
 */
using System;
using System.Web.UI;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using Core.DBO.Entity.Media;
using Core.Web.Constants;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Controls.MediaLibraryExplorer;

namespace Core.Web.Admin.Controls.Listing
{
    public class MediaFileListing : CoreListingControl<MediaFile>, IStatelessControl
    {
        protected FilterTextBox SearchBox;
        protected MediaFilesCategoryFilter CategoryFilter;
        protected MediaFilesTypeFilter MediaFilesTypesFilter;

        public void ForceDataBind()
        {
            RetrieveData();
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            MediaFilesTypesFilter.MediaFileTypes =
                Config<MediaLibraryBrowserConfig>.Current.MediaFileTypes;

            // ScriptManager emits one script per type and key pair, so repeated registration under
            // the same configured name adds it only once; true wraps the script in script tags.
            ScriptManager.RegisterStartupScript(Page,
                                                typeof(MediaFileListing),
                                                Config<MediaLibraryBrowserConfig>.Current.GridPngFixScriptName,
                                                Config<MediaLibraryBrowserConfig>.Current.GridPngFixScript,
                                                true);
        }
    }
}
