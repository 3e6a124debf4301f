namespace Core.Utility.DataGeneration
{
    public class GeneratorSettings
    {
        /// <summary>
        /// Directory of the shop's product images; the image files found there are given to the
        /// sample products in turn. Null or a missing directory gives products without images.
        /// </summary>
        public string ProductImagesDirectory { get; set; }
    }
}
