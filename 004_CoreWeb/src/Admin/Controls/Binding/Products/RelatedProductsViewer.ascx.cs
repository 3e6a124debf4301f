/*
 * Read-only list of the products linked to a product.
 */
namespace Core.Web.Admin.Controls.Binding.Products {
    using Core.DBO.Entity.Products;
    using Core.Web.Objects.Controls;

    public class RelatedProductsViewer : BindingViewerControl<Product, Product, RelatedProduct> {
    }
}
