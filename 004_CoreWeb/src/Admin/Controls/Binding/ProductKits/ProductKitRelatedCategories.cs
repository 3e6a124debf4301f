/*
 * Closes the generic BindingEditorControl over product kits, categories and their
 * ProductKitCategory binding entity; it adds no members.
 */
using Core.Web.Objects.Controls;

using ProductKitEntity = Core.DBO.Entity.ProductKits.ProductKit;
using ProductKitCategoryBinding = Core.DBO.Entity.ProductKits.ProductKitCategory;
using CategoryEntity = Core.DBO.Entity.Categories.Category;

namespace Core.Web.Admin.Controls.Binding.ProductKits
{
    public class ProductKitRelatedCategories : BindingEditorControl<ProductKitEntity, CategoryEntity, ProductKitCategoryBinding>
    {
        
    }
}
