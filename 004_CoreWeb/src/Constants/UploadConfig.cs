/*
 * Holds the upload settings for an SwfUpload-based uploader as one configuration class. These
 * include target folders, image dimensions, size limits, file-type filters, a table from
 * extensions to icons, button markup and styles, and client script paths, each paired with a key
 * string. Every value is a public field with a default, and the attribute ties the class to an XML
 * file under Config/Web. Most folders appear twice: once as an application-relative virtual path
 * starting with ~/ and once as a plain relative directory. Both forms of a folder have to be
 * changed together.
 */
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;
using norteNia.Integration.SwfUpload.Model;

namespace Core.Web.Constants
{
    [ConfigProvider(typeof (XmlConfigProvider), "Config/Web/UploadConfig.xml")]
    public class UploadConfig: Config<UploadConfig>
    {
        #region Product Images

        /// <summary>
        /// Product images come in four sizes, each given as a virtual-path folder plus height and
        /// width: main 640 by 480, listing 100 by 68, thumbnail 72 by 72 (square) and details 260
        /// by 201.
        /// </summary>
        public string ProductMainImagesVirtualPath = "~/UserFiles/Products/";
        public int ProductMainImageHeight = 480;
        public int ProductMainImageWidth = 640;

        public string ProductListingImagesVirtualPath = "~/UserFiles/Products/Listing/";
        public int ProductListingImageHeight = 68;
        public int ProductListingImageWidth = 100;

        public string ProductThumbnailImagesVirtualPath = "~/UserFiles/Products/Thumbnail/";
        public int ProductThumbnailImageHeight = 72;
        public int ProductThumbnailImageWidth = 72;

        public string ProductDetailsImagesVirtualPath = "~/UserFiles/Products/Details/";
        public int ProductDetailsImageHeight = 201;
        public int ProductDetailsImageWidth = 260;

        /// <summary>
        /// These name the same Thumbnail, Listing and Details folders as the virtual paths above,
        /// just without the ~/ prefix.
        /// </summary>
        public string ProductThumbnailsDirectory = "UserFiles/Products/Thumbnail/";
        public string ProductListingImageDirectory = "UserFiles/Products/Listing/";
        public string ProductDetailsImageDirectory = "UserFiles/Products/Details/";

        #endregion

        #region Category Images

        /// <summary>
        /// Category images repeat the product sizes and folder layout exactly, under Categories.
        /// They are separate fields, so the two can diverge.
        /// </summary>
        public string CategoryMainImagesVirtualPath = "~/UserFiles/Categories/";
        public int CategoryMainImageHeight = 480;
        public int CategoryMainImageWidth = 640;

        public string CategoryListingImagesVirtualPath = "~/UserFiles/Categories/Listing/";
        public int CategoryListingImageHeight = 68;
        public int CategoryListingImageWidth = 100;

        public string CategoryThumbnailImagesVirtualPath = "~/UserFiles/Categories/Thumbnail/";
        public int CategoryThumbnailImageHeight = 72;
        public int CategoryThumbnailImageWidth = 72;

        public string CategoryDetailsImagesVirtualPath = "~/UserFiles/Categories/Details/";
        public int CategoryDetailsImageHeight = 201;
        public int CategoryDetailsImageWidth = 260;

        public string CategoryThumbnailsDirectory = "UserFiles/Categories/Thumbnail/";
        public string CategoryListingImageDirectory = "UserFiles/Categories/Listing/";
        public string CategoryDetailsImageDirectory = "UserFiles/Categories/Details/";

        #endregion

        public string UserFiles = "~/UserFiles/";
        public string ProductImagesDirectory = "UserFiles/Products/";
        public string CategoryImagesDirectory = "UserFiles/Categories/";
        /// <summary>
        /// No unit is stated for these limits. Relative to the image limit of 1024, attachments,
        /// styles and import allow five times as much (5120), and product and media files ten times
        /// as much (10240).
        /// </summary>
        public int ProductImagesMaximumSize = 1024;
        public int CategoryImagesMaximumSize = 1024;

        public string AttachmentsDirectory = "UserFiles/Attachments/";
        public int AttachmentsMaximumSize = 5120;

        public string StylesDirectory = "UserFiles/Styles/";
        public int StylesMaximumSize = 5120;

        public string ProductFilesDirectory = "UserFiles/Products/Files/";
        public int ProductFilesMaximumSize = 10240;

        public string MediaFilesDirectory = "UserFiles/MediaLibrary/";
        public int MediaFilesMaximumSize = 10240;

        public string UserImagesDirectory = "UserFiles/Images/";
        public int UserImagesMaximumSize = 1024;

        public string ProductImportDirectory = "UserFiles/Import/Products/";
        public int ProductImportMaximumSize = 5120;

        public string ImagesDirectory = "Files/images/";
        public string ImageDescription = "Images";
        /// <summary>
        /// Each filter is a semicolon-separated list of wildcard patterns with a trailing
        /// semicolon, paired with a description field. Splitting on ';' leaves an empty last entry.
        /// </summary>
        public string ImageExtensions = "*.png;*.gif;*.jpg;*.jpeg;*.bmp;";
        public string ZipDescription = "Zip Archives";
        public string ZipExtensions = "*.zip;";
        public string XmlDescription = "Xml excel files";
        public string XmlExtensions = "*.xml;";

        public string ThumbnailsDirectory = "UploadThumbnails";
        public string UploadUrl = "admin/UploadFiles.aspx";
        public string FileCollectionServiceUrl = "admin/FileCollectionService.aspx";
        public string FlashUrl = "admin/Files/swfupload/swfupload.swf";

        public string PreviewImagesDirectory = "admin/Files/swfupload/images/";
        public string ButtonImageUrl = "admin/Files/images/button.gif";
        /// <summary>
        /// {0} is the button caption, wrapped in the span class that both style rules target. The
        /// normal and disabled styles differ only in colour.
        /// </summary>
        public string ButtonTextTemplate = "<span class=\"swfupload-button-text\">{0}</span>";
        public string ButtonStyles = ".swfupload-button-text { color: #2E4FB2; font-family:Tahoma,Arial,sans-serif; font-weight:bold; font-size:11px;}";
        public string DisabledButtonStyles = ".swfupload-button-text { color: #cccccc; font-family:Tahoma,Arial,sans-serif; font-weight:bold; font-size:11px;}";

        /// <summary>
        /// These are the same five extensions as ImageExtensions, written with a leading dot and no
        /// wildcard or separator. The two lists have to be kept in step by hand.
        /// </summary>
        public string[] SupportedImageFormats = new[] { ".jpg", ".jpeg", ".gif", ".png", ".bmp" };
        public string DefaultIcon = "admin/files/swfupload/formats/default.png";
        public string BrokenIcon = "admin/files/swfupload/formats/broken.png";
        /// <summary>
        /// This table has seven entries mapping an extension to an icon. .doc and .docx share one
        /// icon, and .xml, .xls and .xlsx share the spreadsheet icon. DefaultIcon and BrokenIcon
        /// are separate paths outside the table.
        /// </summary>
        public FileFormatIcon[] FormatIconsTemplates = new[]
        {
            new FileFormatIcon { Extension = ".doc", IconPath = "admin/files/swfupload/formats/officce/doc.png"},
            new FileFormatIcon { Extension = ".docx", IconPath = "admin/files/swfupload/formats/officce/doc.png"},
            new FileFormatIcon { Extension = ".pdf", IconPath = "admin/files/swfupload/formats/officce/pdf.png"},
            new FileFormatIcon { Extension = ".xml", IconPath = "admin/files/swfupload/formats/officce/spreadsheet.png" },
            new FileFormatIcon { Extension = ".xls", IconPath = "admin/files/swfupload/formats/officce/spreadsheet.png" },
            new FileFormatIcon { Extension = ".xlsx", IconPath = "admin/files/swfupload/formats/officce/spreadsheet.png" },
            new FileFormatIcon { Extension = ".zip", IconPath = "admin/files/swfupload/formats/system/zip.png" }
        };

        /// <summary>
        /// Each script path below is paired with its own key string. The two keys here have no path
        /// of their own.
        /// </summary>
        public string InitializationScriptKey = "Initialization";
        public string ClientScriptInstance = "ClientScriptInstance";

        public string SwfUploadScriptPath = "admin/Files/swfupload/js/swfupload.js";
        public string SwfUploadScriptKey = "SwfUploadScript";

        public string JQueryProgressBarScriptPath = "Files/js/jQuery/jquery.progressbar.js";
        public string JQueryProgressBarScriptKey = "JQueryProgressBarScript";

        public string SwfUploadHandlerScriptPath = "admin/Files/swfupload/js/SwfUploadHandlers.js";
        public string SwfUploadHandlerScriptKey = "SwfUploadHandlerScript";
    }
}
