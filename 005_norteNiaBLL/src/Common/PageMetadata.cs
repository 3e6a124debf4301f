namespace norteNia.BLL.Common
{
    /// <summary>
    /// Meta data of a page: its name (heading), title, keywords and description.
    /// </summary>
    public class PageMetadata
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string Keywords { get; set; }
        public string Description { get; set; }

        public PageMetadata()
        {
        }

        public PageMetadata(string title)
        {
            Title = title;
        }
    }
}
