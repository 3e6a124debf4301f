/*
 * Label that shows a collection of related products.
 */
namespace Core.Web.Admin.Controls.CollectionLabels {
    using Core.DBO.Entity.Products;
    using Core.Web.Objects.Controls;

    public class RelatedProductsLabel : CollectionLabel<Product> {
    }
}
