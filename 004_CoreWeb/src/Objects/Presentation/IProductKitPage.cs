using Core.DBO.Entity.ProductKits;

namespace Core.Web.Objects.Presentation
{
    /// <summary>
    /// Page that shows one product kit.
    /// </summary>
    public interface IProductKitPage
    {
        ProductKit CurrentKit { get; }
    }
}
