/*
 * Read-only view of the attributes bound to a product, using the generic binding viewer unchanged.
 */
namespace Core.Web.Admin.Controls.Binding.Products {
    using Core.DBO.Entity.Attributes;
    using Core.DBO.Entity.Products;
    using Core.Web.Objects.Controls;

    public class ProductAttributesViewer : BindingViewerControl<Product, Attribute, ProductAttribute> {
    }
}
