using Core.DBO.Entity.Products;

namespace Core.Web.Objects.Presentation
{
    /// <summary>
    /// Page that shows the products of one manufacturer.
    /// </summary>
    public interface IManufacturerPage
    {
        Manufacturer CurrentManufacturer { get; }
    }
}
