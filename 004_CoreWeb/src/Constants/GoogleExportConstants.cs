/*
 * Holds the names, message text and size limits used when exporting products to Google. The
 * ConfigProvider attribute ties the class to Config/Web/GoogleExportConstants.xml through
 * XmlConfigProvider, and the class passes itself as the type argument of its Config base.
 */
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

namespace Core.Web.Constants
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Web/GoogleExportConstants.xml")]
    public class GoogleExportConstants : norteNia.Core.Config.Constants.Config<GoogleExportConstants>
    {
        public string ApplicationName = "Core";
        /// <summary>
        /// {0} is the exception message and {1} the server response, so "a" and "b" give
        /// "GDataRequestException message: a.Server response: b."; there is no space after the
        /// first period.
        /// </summary>
        public string ErrorMessageFormat = "GDataRequestException message: {0}.Server response: {1}.";
        public string GoogleKeyConfigKey = "GoogleKey";
        public string GoogleEmailConfigKey = "GoogleEmail";
        public string GooglePasswordConfigKey = "GooglePassword";
        public string CustomerIdAttributeName = "customer id";
        public string ItemTypeAttributeValue = "products";
        public string ProductUrlAttributeName = "url of item reviewed";
        public string ImageLinkAttributeName = "image_link";
        public string CategoryAttributeName = "category";
        public int MaxAttributeTextLength = 1000;
        public int MaxAttributeNameLength = 30;
        public int MaxNumberOfAttributes = 100;
        public int MaxTitleLength = 1000;
    }
}
