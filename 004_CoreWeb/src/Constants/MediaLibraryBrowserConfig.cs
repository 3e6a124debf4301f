using Core.Web.Objects.Controls.MediaLibraryExplorer;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

namespace Core.Web.Constants
{
    /// <summary>
    /// CSS classes and scripts for the media library browser; the XML file can override them.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Web/MediaLibraryBrowserConfig.xml")]
    public class MediaLibraryBrowserConfig : norteNia.Core.Config.Constants.Config<MediaLibraryBrowserConfig>
    {
        /// <summary>
        /// style that is applied to file in ml browser
        /// </summary>
        public string FileClass = "file";

        /// <summary>
        /// style that is applied to expanded 
        /// </summary>
        public string OpenCategoryClass = "category-open";

        /// <summary>
        /// style that is applied to collapsed
        /// </summary>
        public string ClosedCategoryClass = "category-closed";

        /// <summary>
        /// style that is applied to disabled category
        /// </summary>
        public string DisabledCategoryClass = "category-disabled";

        /// <summary>
        /// css class that for inner image tag of media file that indicates
        /// that media file is expandable. mediaExpander styles should be described in css/style.css
        /// </summary>
        public string MediaExpanderClass = "media-expander";

        /// <summary>
        /// css class that indicates that anchor is popup trigger
        /// </summary>
        public string PopupTriggerClass = "trigger";

        /// <summary>
        /// css class that indicates popup image link anchor
        /// </summary>
        public string ImageLinkClass = "link";

        /// <summary>
        /// Appended to names to form script registration keys.
        /// </summary>
        public string ImageScriptPostfix = "imageScript";

        /// <summary>
        /// Image popup script template
        /// </summary>
        public string ImageScript = "$(function(){{$('.{0}').imageBubble({{trigger: '.{1}', link: '.{2}'}});}});";

        /// <summary>
        /// css class for popup containers
        /// </summary>
        public string PopupContainerClass = "popup-container";

        /// <summary>
        /// Contains vales of supported ml code types (except category)
        /// that represents search conditions for retrieving file data
        /// </summary>
        public MediaFileType[] MediaFileTypes = new MediaFileType[]{
                new MediaFileType("Images", 
                Core.DBO.Entity.Media.MediaFileFilter.Images),
                new MediaFileType("Flash", 
                Core.DBO.Entity.Media.MediaFileFilter.Flash),
                new MediaFileType("Video", 
                Core.DBO.Entity.Media.MediaFileFilter.Video),
                new MediaFileType("Docs", 
                Core.DBO.Entity.Media.MediaFileFilter.Docs)};


        /// <summary>
        /// script that adds fix for png images not being visible in ie6.
        /// </summary>
        public string GridPngFixScript = "$(function(){$('.grid').pngFixInner();});";

        /// <summary>
        /// Key for uniqueness
        /// </summary>
        public string GridPngFixScriptName = "pngFix";
    }
}
