namespace norteNia.BLL.Actions
{
    /// <summary>
    /// Icon of an action: its address relative to the application path and its size in pixels.
    /// </summary>
    public class ActionImage
    {
        /// <summary>
        /// Size given to an image built without one.
        /// </summary>
        public const int DefaultSize = 16;

        public string Url { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        public ActionImage(string url)
            : this(url, DefaultSize, DefaultSize)
        {
        }

        public ActionImage(string url, int width, int height)
        {
            Url = url;
            Width = width;
            Height = height;
        }
    }
}
