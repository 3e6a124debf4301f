/*
 * Produces PNG thumbnails for files whose extensions are in a configured set. GenerateThumbnail
 * checks the extension and derives the output path in the thumbnail directory. It then resizes the
 * source through an IImageUtility resolved from the IoC container. GetThumbnail derives the same
 * path without touching any file, so that path holds an image only after GenerateThumbnail has run
 * for the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Wintellect.PowerCollections;
using norteNia.Core.IoC;
using norteNia.Core.Utilities;

namespace norteNia.Integration.SwfUpload.Model
{
    public class ImageThumbnailGenerator : IThumbnailGenerator
    {
        #region Constants

        private const string outputFileFormat = ".png";

        #endregion

        #region Fields

        /// <summary>
        /// The default 128x128 size is passed to ResizeImage, and the properties let callers change
        /// it before generating.
        /// </summary>
        private int thumbnailWidth = 128;
        private int thumbnailHeight = 128;

        private readonly Set<string> supportedFormats;

        #endregion

        #region Properties

        public int ThumbnailWidth
        {
            get { return thumbnailWidth; }
            set { thumbnailWidth = value; }
        }

        public int ThumbnailHeight
        {
            get { return thumbnailHeight; }
            set { thumbnailHeight = value; }
        }

        public Set<string> SupportedFormats
        {
            get { return supportedFormats; }
        }

        #endregion

        #region Constructors

        public ImageThumbnailGenerator(IEnumerable<string> supportedFormats)
        {
            // Matching against the set is exact and IsCompatable lowercases its input, so entries
            // must be lowercase with the dot, like ".jpg".
            this.supportedFormats = new Set<string>(supportedFormats);
        }

        #endregion

        #region Methods

        public bool IsCompatable(string extension)
        {
            // A null extension throws here.
            return supportedFormats.Contains(extension.ToLower());
        }

        public Thumbnail GenerateThumbnail(string filePath, string thumbnailDirectory)
        {
            string extension = Path.GetExtension(filePath);

            // A file name without an extension gives an empty string, which fails this check and
            // raises ArgumentException unless the set contains an empty entry.
            if (!IsCompatable(extension))
            {
                throw new ArgumentException(string.Format("{0} format is not supported by ImageThumbnailGenerator.", extension));
            }

            string thumbnailPath = GenerateThumbnailPath(filePath, thumbnailDirectory);
            IImageUtility imageUtility = IoC.Resolve<IImageUtility>();
            imageUtility.ResizeImage(filePath, thumbnailPath, ThumbnailWidth, ThumbnailHeight);

            // IsOwn is true because this file was created for the upload.
            return new Thumbnail() { Path = thumbnailPath, IsOwn = true };
        }

        public Thumbnail GetThumbnail(string filePath, string thumbnailDirectory)
        {
            return new Thumbnail() { Path = GenerateThumbnailPath(filePath, thumbnailDirectory), IsOwn = true };
        }

        public string GenerateThumbnailPath(string filePath, string thumbnailDirectory)
        {
            // Replaces the source extension with .png: "photos/cat.JPG" with directory "thumbs"
            // gives "thumbs\cat.png". Sources that share a base name, such as cat.jpg and cat.gif,
            // map to the same thumbnail.
            return Path.Combine(thumbnailDirectory, Path.GetFileNameWithoutExtension(filePath) + outputFileFormat);
        }

        #endregion
    }
}
