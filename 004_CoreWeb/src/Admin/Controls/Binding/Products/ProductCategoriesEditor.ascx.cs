/*
 * Edits a product's category bindings and passes the OnePerPage switch through to the
 * relatable-items control.
 */
namespace Core.Web.Admin.Controls.Binding.Products {
    using Core.DBO.Entity.Categories;
    using Core.DBO.Entity.Products;
    using Core.Web.Objects.Controls;
    using norteNia.BLL.Controls;

    public class ProductCategoriesEditor : BindingEditorControl<Product, Category, ProductCategory> {
        /// <summary>
        /// The getter reports true whenever RelatableItems is not a TreeControl&lt;Category&gt;,
        /// and the setter does nothing in that case.
        /// </summary>
        public bool OnePerPage {
            get {
                bool onePerPage = true;
                TreeControl<Category> treeControl = (RelatableItems as TreeControl<Category>);
                if (treeControl != null) {
                    onePerPage = treeControl.OnePerPage;
                }
                return onePerPage;
            }
            set {
                TreeControl<Category> treeControl = (RelatableItems as TreeControl<Category>);
                if (treeControl != null) {
                    treeControl.OnePerPage = value;
                }
            }
        }
    }
}
