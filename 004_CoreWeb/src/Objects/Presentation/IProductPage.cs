using Core.DBO.Entity.Products;

namespace Core.Web.Objects.Presentation
{
    /// <summary>
    /// Page that shows one product; the product controls on it read the product from the page.
    /// </summary>
    public interface IProductPage
    {
        Product CurrentProduct { get; }

        bool InStock { get; }

        string Availability { get; }

        int MaxAvailableQuantity { get; }

        decimal Price { get; }
    }
}
