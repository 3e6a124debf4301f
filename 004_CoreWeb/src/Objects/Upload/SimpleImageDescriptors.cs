/*
 * Manages the files behind a set of image sizes. A subclass fills ImageTypes, and each method maps
 * a short name into a size's folder through GetServerPath. CopyImageFrom resizes one source into
 * every size under a single fresh name. DeleteImages removes a name from every folder, and the
 * Duplicate methods copy an existing image to a new unique name. With an empty list, the per-size
 * loops do nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Core.Web.Constants;
using System.Web;

namespace Core.Web.Objects.Upload
{
    public class SimpleImageDescriptors : norteNia.BLL.Utilities.Images.IImageDescriptor
    {
        protected readonly norteNia.Core.Helper.UrlHelper urlHelper = new norteNia.Core.Helper.UrlHelper();
        /// <summary>
        /// Resolved from the IoC container once per instance, at construction.
        /// </summary>
        protected readonly norteNia.Core.Utilities.IImageUtility imageUtility = norteNia.Core.IoC.IoC.Resolve<norteNia.Core.Utilities.IImageUtility>();

        #region IImageDescriptor Members
        private List<norteNia.BLL.Utilities.Images.ImageTypeDescriptor> imageTypes;
        public norteNia.BLL.Utilities.Images.ImageTypeDescriptor MainImageType { get; set; }
        public norteNia.BLL.Utilities.Images.ImageTypeDescriptor ThumbnailImageType { get; set; }
        public List<norteNia.BLL.Utilities.Images.ImageTypeDescriptor> ImageTypes
        {
            get
            {
                return imageTypes;
            }
            set
            {
                imageTypes = value;
            }
        }

        #endregion
        /// <summary>
        /// Static so that subclasses can read sizes and folders in their static field initializers,
        /// before any instance exists.
        /// </summary>
        public static UploadConfig Config
        {
            get { return norteNia.Core.Config.Constants.Config<UploadConfig>.Current; }
        }

        /// <summary>
        /// Interface callers get read-only access to the same list and descriptors, while the
        /// public properties stay settable.
        /// </summary>
        List<norteNia.BLL.Utilities.Images.ImageTypeDescriptor> norteNia.BLL.Utilities.Images.IImageDescriptor.ImageTypes
        {
            get
            {
                return ImageTypes;
            }
        }

        norteNia.BLL.Utilities.Images.ImageTypeDescriptor norteNia.BLL.Utilities.Images.IImageDescriptor.MainImageType
        {
            get
            {
                return MainImageType;
            }
        }

        norteNia.BLL.Utilities.Images.ImageTypeDescriptor norteNia.BLL.Utilities.Images.IImageDescriptor.ThumbnailImageType
        {
            get
            {
                return ThumbnailImageType;
            }
        }

        public SimpleImageDescriptors()
            : base()
        {
            imageTypes = new List<norteNia.BLL.Utilities.Images.ImageTypeDescriptor>();
        }

        public string GetServerPath(string shortFileName, norteNia.BLL.Utilities.Images.ImageTypeDescriptor type)
        {
            // The virtual folder and the name are joined with no separator before mapping, so each
            // folder must end with one; every file operation in this class builds its paths here.
            return urlHelper.ToServerPath(type.VirtualDirectory + shortFileName);
        }

        public string CopyImageFrom(string sourceFile)
        {
            string sourceFileFinalShortName = Path.GetFileName(sourceFile);
            // Uniqueness is checked only in the main folder, and the resulting name is reused for
            // every size.
            string destinationFileFinalName = norteNia.BLL.Utilities.FileUtility.GenarateUniqueFileName(GetServerPath(sourceFileFinalShortName, MainImageType));
            // Only the name part is kept; it is what callers store and what the other methods take
            // as shortName.
            sourceFileFinalShortName = Path.GetFileName(destinationFileFinalName);

            //Copy all other images
            string destinationFileFinalPath;
            foreach (norteNia.BLL.Utilities.Images.ImageTypeDescriptor descriptor in imageTypes)
            {
                // Each size is written under the shared short name; a file already holding that
                // name in a size folder is replaced.
                destinationFileFinalPath = GetServerPath(sourceFileFinalShortName, descriptor);
                if (File.Exists(destinationFileFinalPath))
                {
                    File.Delete(destinationFileFinalPath);
                }
                try
                {
                    imageUtility.ResizeImage(sourceFile, destinationFileFinalPath, descriptor.MaximumWidth, descriptor.MaximumHeight);
                }
                catch (Exception ex)
                {
                    // A failed resize is logged and the loop continues, so the name is returned
                    // even if some sizes were not written.
                    norteNia.Core.Logging.Logger.LogException(ex);
                }
            }

            return sourceFileFinalShortName;
        }

        public string CopyImageTo(string shortName, norteNia.BLL.Utilities.Images.ImageTypeDescriptor imageTypeDescriptor, string targetDirectory)
        {
            string sourceFileName = GetServerPath(shortName, imageTypeDescriptor);
            if (!Directory.Exists(targetDirectory))
                Directory.CreateDirectory(targetDirectory);
            // Made unique inside the target folder, so the returned name can differ from
            // shortName.
            string destinationFileName = norteNia.BLL.Utilities.FileUtility.GenarateUniqueFileName(Path.Combine(targetDirectory, shortName));
            // File.Copy throws if this size of the image does not exist.
            File.Copy(sourceFileName, destinationFileName);
            return Path.GetFileName(destinationFileName);
        }

        public void DeleteImages(string shortName)
        {
            string filePath;
            foreach (norteNia.BLL.Utilities.Images.ImageTypeDescriptor descriptor in imageTypes)
            {
                filePath = GetServerPath(shortName, descriptor);
                // Missing sizes are skipped, so deleting a partly written or already removed image
                // does not throw.
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
        }

        public string Duplicate(string sourceFileName, norteNia.BLL.Utilities.Images.ImageTypeDescriptor imageType)
        {
            string sourceFilePath = GetServerPath(sourceFileName, imageType);
            // The new name is generated in the source's own folder, next to the original.
            string destinationFileName = norteNia.BLL.Utilities.FileUtility.GenarateUniqueFileName(sourceFilePath);
            File.Copy(sourceFilePath, destinationFileName);
            return Path.GetFileName(destinationFileName);
        }

        public string Duplicate(string sourceFileName, string targetFileName, norteNia.BLL.Utilities.Images.ImageTypeDescriptor imageType)
        {
            // This File.Copy overload does not overwrite and throws if the target name already
            // exists in that size folder.
            File.Copy(GetServerPath(sourceFileName, imageType), GetServerPath(targetFileName, imageType));
            return targetFileName;
        }

        public string DuplicateAllImages(string shortName)
        {
            // The main size is copied first to get a name that is unique in the main folder. Each
            // other size is then copied from shortName to that name, so those folders must not
            // already hold it.
            string newName = Duplicate(shortName, MainImageType);
            foreach (norteNia.BLL.Utilities.Images.ImageTypeDescriptor descriptor in imageTypes)
            {
                // Skips the entry equal to the main type, since that copy was made above.
                if(!MainImageType.Equals(descriptor))
                    Duplicate(shortName, newName, descriptor);
            }
            return newName;
        }
    }
}
