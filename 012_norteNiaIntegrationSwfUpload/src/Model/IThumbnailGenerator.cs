/*
 * Defines a thumbnail strategy: a check by extension, a method that creates the thumbnail, and a
 * method that only returns where the thumbnail is.
 */
using Wintellect.PowerCollections;

namespace norteNia.Integration.SwfUpload.Model
{
    public interface IThumbnailGenerator
    {
        bool IsCompatable(string extension);
        Thumbnail GenerateThumbnail(string filePath, string thumbnailDirectory);
        Thumbnail GetThumbnail(string filePath, string thumbnailDirectory);
    }
}
