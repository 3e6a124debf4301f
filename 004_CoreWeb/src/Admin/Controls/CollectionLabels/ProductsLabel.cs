/*
 * Label that shows a collection of products.
 */
namespace Core.Web.Admin.Controls.CollectionLabels {
    using Core.DBO.Entity.Products;
    using Core.Web.Objects.Controls;

    public class ProductsLabel : CollectionLabel<Product> {
    }
}
