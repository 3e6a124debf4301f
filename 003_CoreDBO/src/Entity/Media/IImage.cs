/*
 * Minimal image contract: a display title plus a file name.
 */
namespace Core.DBO.Entity.Media
{
    public interface IImage
    {
        string Title { get; set; }
        string FileName { get; set; }
    }
}
