namespace Core.Web.Objects.Presentation
{
    /// <summary>
    /// Plain holder for a linked image: target URL, title, and full-size and thumbnail image paths.
    /// Nothing is validated, so any of them may be null.
    /// </summary>
    public class ImageLink
    {
        #region Properties

        private string url;
        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        /// <value>
        /// The URL.
        /// </value>
        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        private string title;
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        private string image;
        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>
        /// The image.
        /// </value>
        public string Image
        {
            get { return image; }
            set { image = value; }
        }

        private string thumbnailImage;
        /// <summary>
        /// Gets or sets the thumbnail image.
        /// </summary>
        /// <value>
        /// The thumbnail image.
        /// </value>
        public string ThumbnailImage
        {
            get { return thumbnailImage; }
            set { thumbnailImage = value; }
        }
        #endregion

        public ImageLink() { }

        /// <summary>
        /// The parameter order (url, image, thumbnail, title) differs from the property order, so
        /// positional callers must follow this order.
        /// </summary>
        public ImageLink(string url, string image, string thumbnailImage, string title)
        {
            this.url = url;
            this.image = image;
            this.thumbnailImage = thumbnailImage;
            this.title = title;
        }
    }
}
