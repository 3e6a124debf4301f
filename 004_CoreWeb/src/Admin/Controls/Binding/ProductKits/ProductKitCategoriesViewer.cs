/*
 * Closes the generic BindingViewerControl over product kits, categories and their
 * ProductKitCategory binding entity, adding no members of its own.
 */
using Core.Web.Objects.Controls;

using ProductKitEntity = Core.DBO.Entity.ProductKits.ProductKit;
using ProductKitCategoryBinding = Core.DBO.Entity.ProductKits.ProductKitCategory;
using CategoryEntity = Core.DBO.Entity.Categories.Category;

namespace Core.Web.Admin.Controls.Binding.ProductKits
{
    public class ProductKitCategoriesViewer : BindingViewerControl<ProductKitEntity, CategoryEntity, ProductKitCategoryBinding>
    {
    }
}
