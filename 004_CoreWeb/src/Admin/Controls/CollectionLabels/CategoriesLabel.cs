/*
 * Label that shows a collection of categories.
 */
namespace Core.Web.Admin.Controls.CollectionLabels {
    using Core.DBO.Entity.Categories;
    using Core.Web.Objects.Controls;

    public class CategoriesLabel : CollectionLabel<Category> {
    }
}
