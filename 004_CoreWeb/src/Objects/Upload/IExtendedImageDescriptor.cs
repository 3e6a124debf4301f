namespace Core.Web.Objects.Upload
{
    /// <summary>
    /// Image descriptor that also gives the addresses of an image's main and details sizes.
    /// </summary>
    public interface IExtendedImageDescriptor : norteNia.BLL.Utilities.Images.IImageDescriptor
    {
        string GetMainImageUrl(string shortFileName);

        string GetDetailsImageUrl(string shortFileName);
    }
}
