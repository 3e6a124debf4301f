/*
 * Read-only view of a product's categories, using the generic binding viewer as is.
 */
namespace Core.Web.Admin.Controls.Binding.Products {
    using Core.DBO.Entity.Categories;
    using Core.DBO.Entity.Products;
    using Core.Web.Objects.Controls;

    public class ProductCategoriesViewer : BindingViewerControl<Product, Category, ProductCategory> {
    }
}
