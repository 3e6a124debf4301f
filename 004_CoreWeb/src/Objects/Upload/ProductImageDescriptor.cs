/*
 * Resolves product images in main, thumbnail, details and listing sizes to URLs, checking the disk
 * first. The config-driven sizes and folders become descriptors on one shared instance and are
 * added to the base class's list used for copying, deleting and duplicating. URLs are rooted at
 * the provider's base URL rather than the application path. The existence check still works
 * outside a web request: if no disk folder can be found, it assumes the file is there.
 */
using System;
using System.Web;
using System.IO;
using Core.Web.Constants;

namespace Core.Web.Objects.Upload
{
    public class ProductImageDescriptor : SimpleImageDescriptors, IExtendedImageDescriptor
    {
        #region Constants
        /// <summary>
        /// These static reads come before the instance field in the text, so they are set when the
        /// constructor runs; reordering would pass empty values into the descriptors.
        /// </summary>
        static readonly int ProductMainImageHeight = Config.ProductMainImageHeight;
        static readonly int ProductMainImageWidth = Config.ProductMainImageWidth;
        static readonly string ProductMainImagesVirtualPath = Config.ProductMainImagesVirtualPath;

        static readonly int ProductListingImageHeight = Config.ProductListingImageHeight;
        static readonly int ProductListingImageWidth = Config.ProductListingImageWidth;
        static readonly string ProductListingImagesVirtualPath = Config.ProductListingImagesVirtualPath;

        static readonly int ProductThumbnailImageHeight = Config.ProductThumbnailImageHeight;
        static readonly int ProductThumbnailImageWidth = Config.ProductThumbnailImageWidth;
        static readonly string ProductThumbnailImagesVirtualPath = Config.ProductThumbnailImagesVirtualPath;

        static readonly int ProductDetailsImageHeight = Config.ProductDetailsImageHeight;
        static readonly int ProductDetailsImageWidth = Config.ProductDetailsImageWidth;
        static readonly string ProductDetailsImagesVirtualPath = Config.ProductDetailsImagesVirtualPath;
        #endregion

        /// <summary>
        /// Created during static initialization; Instance hands the same object to everyone, so
        /// descriptor state such as the cached disk folder is shared across requests.
        /// </summary>
        private static readonly ProductImageDescriptor instance = new ProductImageDescriptor();
        private static readonly object syncRoot = new object();
        public static ProductImageDescriptor Instance
        {
            get
            {
                lock (syncRoot)
                {
                    return instance;
                }
            }
        }

        #region IExtendedImageDescriptor Members

        private norteNia.BLL.Utilities.Images.ImageTypeDescriptor detailsImageType;

        public norteNia.BLL.Utilities.Images.ImageTypeDescriptor DetailsImageType
        {
            get
            {
                return detailsImageType;
            }
            set
            {
                detailsImageType = value;
            }
        }

        private norteNia.BLL.Utilities.Images.ImageTypeDescriptor listingImageType;

        public norteNia.BLL.Utilities.Images.ImageTypeDescriptor ListingImageType
        {
            get
            {
                return listingImageType;
            }
            set
            {
                listingImageType = value;
            }
        }
        #endregion

        public string GetMainImageUrl(string shortFileName)
        {
            return GetImageUrl(shortFileName, MainImageType);
        }

        public string GetThumbnailImageUrl(string shortFileName)
        {
            return GetImageUrl(shortFileName, ThumbnailImageType);
        }

        public string GetDetailsImageUrl(string shortFileName)
        {
            return GetImageUrl(shortFileName, DetailsImageType);
        }

        public string GetListingImageUrl(string shortFileName)
        {
            return GetImageUrl(shortFileName, ListingImageType);
        }

        public static string GetImageUrl(string imageFileName, norteNia.BLL.Utilities.Images.ImageTypeDescriptor imageType)
        {
            // The configured base virtual URL in the folder path is replaced with the base URL
            // from the URL provider. The file name is then appended directly, so the folder string
            // has to end with a separator for the result to be a proper URL.
            string strUrl = imageType.VirtualDirectory.Replace(norteNia.Core.Config.Constants.Config<UrlConstants>.Current.BaseVirtualUrl, norteNia.BLL.Utilities.UrlProvider.BaseUrl);
            if (ImageExists(imageFileName, imageType))
            {
                return strUrl + imageFileName;
            }

            // Falls back to a placeholder file in the same folder when the name is empty or no
            // file is found.
            return strUrl + "noimage.png";
        }

        public static bool ImageExists(string imageFileName, norteNia.BLL.Utilities.Images.ImageTypeDescriptor imageType)
        {
            if (string.IsNullOrEmpty(imageFileName)) return false;
            string diskDirectoryPath = imageType.DiskDirectoryPath;
            // Mapping is attempted only while an HTTP context exists. The mapped folder is cached
            // on the descriptor, so after the first request later calls without a context can
            // still check the disk.
            if (string.IsNullOrEmpty(diskDirectoryPath) && HttpContext.Current!=null)
            {
                diskDirectoryPath = HttpContext.Current.Server.MapPath(imageType.VirtualDirectory);
                imageType.DiskDirectoryPath = diskDirectoryPath;
            }

            // Defaults to true so that, when no disk folder is known, the real image URL is
            // returned instead of the placeholder.
            bool result = true;
            if (!string.IsNullOrEmpty(diskDirectoryPath))
            {
                string imagePath = Path.Combine(diskDirectoryPath, imageFileName);
                result = File.Exists(imagePath);
            }

            return result;
        }

        public ProductImageDescriptor()
            : base()
        {
            MainImageType = new norteNia.BLL.Utilities.Images.ImageTypeDescriptor(ProductMainImagesVirtualPath, ProductMainImageHeight, ProductMainImageWidth);
            ThumbnailImageType = new norteNia.BLL.Utilities.Images.ImageTypeDescriptor(ProductThumbnailImagesVirtualPath, ProductThumbnailImageHeight, ProductThumbnailImageWidth);
            DetailsImageType = new norteNia.BLL.Utilities.Images.ImageTypeDescriptor(ProductDetailsImagesVirtualPath, ProductDetailsImageHeight, ProductDetailsImageWidth);
            ListingImageType = new norteNia.BLL.Utilities.Images.ImageTypeDescriptor(ProductListingImagesVirtualPath, ProductListingImageHeight, ProductListingImageWidth);

            // The list, created by the base constructor, now holds all four sizes in this order;
            // the file-handling methods in the base class iterate it that way.
            ImageTypes.Add(MainImageType);
            ImageTypes.Add(ThumbnailImageType);
            ImageTypes.Add(DetailsImageType);
            ImageTypes.Add(ListingImageType);
        }

    }
}
