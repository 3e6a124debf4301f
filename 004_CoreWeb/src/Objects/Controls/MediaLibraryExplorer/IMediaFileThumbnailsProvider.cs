using Core.DBO.Entity.Media;

namespace Core.Web.Objects.Controls.MediaLibraryExplorer
{
    /// <summary>
    /// Gives the address of a media file's thumbnail.
    /// </summary>
    public interface IMediaFileThumbnailsProvider
    {
        string GetThumbnailPath(MediaFile file);
    }
}
