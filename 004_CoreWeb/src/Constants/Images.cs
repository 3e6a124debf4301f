/*
 * Holds relative image paths for admin actions, modules, site-path bullets, grid and autocomplete
 * controls, progress display and the gift voucher, bound to Config/Web/Images.xml through
 * XmlConfigProvider.
 */
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

namespace Core.Web.Constants
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Web/Images.xml")]
    public class Images : norteNia.Core.Config.Constants.Config<Images>
    {
        public string AdminActionsImageDirectory = "admin/files/images/actions/";
        public string ModuleImageDirectory = "admin/files/images/modules/";
        public string SitePathBulletLocationImageUri = "Files/images/bullet_location.gif";
        public string SitePathBulletTriangleImageUri = "Files/images/bullet_triangls-orange.gif";
        public string GridFieldViewErrorImageUri = "admin/Files/images/controls/error.gif";
        public string AutoCompletePreloaderImageUri = "admin/Files/images/controls/autocomplete-loader.gif";
        
        public string ProgressBoxImage = "admin/files/images/progressbar.gif";
        public string ProgressBarImage = "admin/files/images/progressbg_yellow.gif";
        /// <summary>
        /// GiftVoucherFileName repeats the last segment of this path, so changing one without the
        /// other leaves them naming different files.
        /// </summary>
        public string GiftVoucherImagePath = "files/pictures/gift-voucher.png";
        public string GiftVoucherFileName = "gift-voucher.png";
    }
}
