namespace norteNia.BLL.Utilities.Images
{
    /// <summary>
    /// One size of a picture: the virtual directory its files live in and the largest width and
    /// height a picture of that size may have.
    /// </summary>
    public class ImageTypeDescriptor
    {
        public string VirtualDirectory { get; private set; }
        public int MaximumHeight { get; private set; }
        public int MaximumWidth { get; private set; }

        /// <summary>
        /// Physical path of VirtualDirectory; empty until a caller maps and stores it.
        /// </summary>
        public string DiskDirectoryPath { get; set; }

        /// <summary>
        /// Note the order: the height comes before the width.
        /// </summary>
        public ImageTypeDescriptor(string virtualDirectory, int maximumHeight, int maximumWidth)
        {
            VirtualDirectory = virtualDirectory;
            MaximumHeight = maximumHeight;
            MaximumWidth = maximumWidth;
        }
    }
}
