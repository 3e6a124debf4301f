/*
 * Lists the available image types and singles out a main type and a thumbnail type. Declares
 * operations that copy, duplicate and delete image files, either for one given image type or for a
 * short name.
 */
using System.Collections.Generic;

namespace norteNia.BLL.Utilities.Images
{
    public interface IImageDescriptor
    {
        List<ImageTypeDescriptor> ImageTypes { get; }
        ImageTypeDescriptor MainImageType { get; }
        ImageTypeDescriptor ThumbnailImageType { get; }

        string CopyImageFrom(string sourceFile);
        string CopyImageTo(string shortName, ImageTypeDescriptor imageTypeDescriptor, string targetDirectory);

        void DeleteImages(string shortName);
        string Duplicate(string sourceFileName, ImageTypeDescriptor imageType);
        string Duplicate(string sourceFileName, string targetFileName, ImageTypeDescriptor imageType);
        string DuplicateAllImages(string shortName);
    }
}
