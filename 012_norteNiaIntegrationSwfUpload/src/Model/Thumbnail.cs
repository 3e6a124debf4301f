/*
 * Returned by thumbnail generators: a file path, a URL, and IsOwn, which marks a file made for the
 * upload as opposed to a shared icon.
 */
namespace norteNia.Integration.SwfUpload.Model
{
    public class Thumbnail
    {
        public string Path { get; set; }
        public string Url { get; set; }
        public bool IsOwn { get; set; }
    }
}
