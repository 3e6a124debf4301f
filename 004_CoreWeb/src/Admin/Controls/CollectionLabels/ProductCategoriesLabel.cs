/*
 * Label that shows a collection of categories and adds no behaviour of its own.
 */
namespace Core.Web.Admin.Controls.CollectionLabels {
    using Core.DBO.Entity.Categories;
    using Core.Web.Constants.UI;
    using Core.Web.Objects.Controls;
    using norteNia.Core.Config.Constants;

    public class ProductCategoriesLabel : CollectionLabel<Category> {
        public ProductCategoriesLabel() {
        }
    }
}
