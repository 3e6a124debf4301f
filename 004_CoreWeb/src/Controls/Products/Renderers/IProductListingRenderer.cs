using norteNia.Controls.Renderers;

namespace Core.Web.Controls.Products.Renderers
{
    /// <summary>
    /// Renderer of a product listing; the listing hands itself to the renderer when the renderer is
    /// set.
    /// </summary>
    public interface IProductListingRenderer : IControlRenderer
    {
        ProductsListingControl ProductListing { get; set; }
    }
}
