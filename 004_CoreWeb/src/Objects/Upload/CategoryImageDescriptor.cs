/*
 * Turns short file names into URLs and disk checks for category images in four sizes: main,
 * thumbnail, details and listing. The sizes and folders are read from the upload config during
 * static initialization, and the constructor of the one shared instance turns them into
 * descriptors. It also registers them in the inherited list that the base class's copy, delete and
 * duplicate methods walk. Each Get…ImageUrl call goes through the static GetImageUrl, which asks
 * ImageExists whether the file is on disk and otherwise points at a placeholder.
 */
using System;
using System.Web;
using System.IO;
using Core.Web.Constants;

namespace Core.Web.Objects.Upload
{
    public class CategoryImageDescriptor : SimpleImageDescriptors, IExtendedImageDescriptor
    {
        #region Constants
        /// <summary>
        /// Static initializers run in textual order, so these config reads finish before the
        /// instance field below is built; declaring the instance above them would make the
        /// constructor see zeros and nulls.
        /// </summary>
        static readonly int CategoryMainImageHeight = Config.CategoryMainImageHeight;
        static readonly int CategoryMainImageWidth = Config.CategoryMainImageWidth;
        static readonly string CategoryMainImagesVirtualPath = Config.CategoryMainImagesVirtualPath;

        static readonly int CategoryListingImageHeight = Config.CategoryListingImageHeight;
        static readonly int CategoryListingImageWidth = Config.CategoryListingImageWidth;
        static readonly string CategoryListingImagesVirtualPath = Config.CategoryListingImagesVirtualPath;

        static readonly int CategoryThumbnailImageHeight = Config.CategoryThumbnailImageHeight;
        static readonly int CategoryThumbnailImageWidth = Config.CategoryThumbnailImageWidth;
        static readonly string CategoryThumbnailImagesVirtualPath = Config.CategoryThumbnailImagesVirtualPath;

        static readonly int CategoryDetailsImageHeight = Config.CategoryDetailsImageHeight;
        static readonly int CategoryDetailsImageWidth = Config.CategoryDetailsImageWidth;
        static readonly string CategoryDetailsImagesVirtualPath = Config.CategoryDetailsImagesVirtualPath;
        #endregion

        /// <summary>
        /// Built once, eagerly, so every caller of Instance shares these descriptors and the disk
        /// paths that ImageExists caches on them.
        /// </summary>
        private static readonly CategoryImageDescriptor instance = new CategoryImageDescriptor();
        private static readonly object syncRoot = new object();
        public static CategoryImageDescriptor Instance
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
            // The base virtual URL inside the folder path is swapped for the application path, and
            // the file name is appended with no separator. For example, folder "B/cat/main/" with
            // base "B" and application path "/shop" gives "/shop/cat/main/" followed by the name.
            string strUrl = imageType.VirtualDirectory.Replace(norteNia.Core.Config.Constants.Config<UrlConstants>.Current.BaseVirtualUrl, norteNia.BLL.Web.BaseApplication.ApplicationPath);
            if (ImageExists(imageFileName, imageType))
            {
                return strUrl + imageFileName;
            }

            // Null, empty or missing names get a placeholder URL in the same size folder, so a
            // page still receives a usable link.
            return strUrl + "noimage.png";
        }

        public static bool ImageExists(string imageFileName, norteNia.BLL.Utilities.Images.ImageTypeDescriptor imageType)
        {
            // An empty name counts as absent without touching the disk.
            if (string.IsNullOrEmpty(imageFileName)) return false;
            string diskDirectoryPath = imageType.DiskDirectoryPath;
            if (string.IsNullOrEmpty(diskDirectoryPath))
            {
                // Mapping needs a current HTTP request. Its result is stored on the shared
                // descriptor, so later checks for this size skip MapPath.
                diskDirectoryPath = HttpContext.Current.Server.MapPath(imageType.VirtualDirectory);
                imageType.DiskDirectoryPath = diskDirectoryPath;
            }

            string imagePath = Path.Combine(diskDirectoryPath, imageFileName);
            return File.Exists(imagePath);
        }

        public CategoryImageDescriptor()
            : base()
        {
            MainImageType = new norteNia.BLL.Utilities.Images.ImageTypeDescriptor(CategoryMainImagesVirtualPath, CategoryMainImageHeight, CategoryMainImageWidth);
            ThumbnailImageType = new norteNia.BLL.Utilities.Images.ImageTypeDescriptor(CategoryThumbnailImagesVirtualPath, CategoryThumbnailImageHeight, CategoryThumbnailImageWidth);
            DetailsImageType = new norteNia.BLL.Utilities.Images.ImageTypeDescriptor(CategoryDetailsImagesVirtualPath, CategoryDetailsImageHeight, CategoryDetailsImageWidth);
            ListingImageType = new norteNia.BLL.Utilities.Images.ImageTypeDescriptor(CategoryListingImagesVirtualPath, CategoryListingImageHeight, CategoryListingImageWidth);
            // The base constructor has already created the list. The order added here (main,
            // thumbnail, details, listing) is the order in which CopyImageFrom and DeleteImages
            // handle the sizes.
            ImageTypes.Add(MainImageType);
            ImageTypes.Add(ThumbnailImageType);
            ImageTypes.Add(DetailsImageType);
            ImageTypes.Add(ListingImageType);
        }

    }
}
