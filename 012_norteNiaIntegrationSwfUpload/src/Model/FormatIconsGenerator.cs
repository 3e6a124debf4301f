/*
 * Gives any file a shared icon as its thumbnail instead of creating an image. The constructor
 * builds an extension-to-icon lookup from FileFormatIcon entries. Both thumbnail methods then look
 * up the file's lowercased extension and fall back to the default icon when it is not found.
 */
using System.Collections.Generic;
using System.IO;

namespace norteNia.Integration.SwfUpload.Model
{
    public class FormatIconsGenerator : IThumbnailGenerator
    {
        #region Fields

        private readonly string defaultIcon;
        private readonly Dictionary<string, string> formats = new Dictionary<string, string>();

        #endregion 

        #region Constructors

        public FormatIconsGenerator(IEnumerable<FileFormatIcon> formatIcons, string defaultIcon)
        {
            foreach (FileFormatIcon item in formatIcons)
            {
                // Assigning through the indexer means a later duplicate extension replaces an
                // earlier one instead of throwing.
                formats[item.Extension] = item.IconPath;
            }
            this.defaultIcon = defaultIcon;
        }

        #endregion

        #region Methods


        public bool IsCompatable(string extension)
        {
            // Accepts every extension, because an unknown extension still gets the default icon.
            return true;
        }

        public Thumbnail GenerateThumbnail(string filePath, string thumbnailDirectory)
        {
            return GetThumbnail(filePath, thumbnailDirectory);
        }

        public Thumbnail GetThumbnail(string filePath, string thumbnailDirectory)
        {
            string extension = Path.GetExtension(filePath).ToLower();
            // Keys must be lowercase and include the leading dot, because "Report.PDF" is looked
            // up as ".pdf".
            string formatIcon = formats.ContainsKey(extension) ? formats[extension] : defaultIcon;

            // IsOwn is false because the path points to a shared icon and no file is created here.
            return new Thumbnail() { Path = formatIcon, IsOwn = false };
        }

        #endregion
    }

}
