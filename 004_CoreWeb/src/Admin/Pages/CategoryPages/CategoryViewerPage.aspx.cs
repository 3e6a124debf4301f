/*
 * Shows a category read-only through the generic viewer page. After the base buttons, it adds a
 * button that opens the category's related products for editing.
 */
namespace Core.Web.Admin.Pages.CategoryPages
{
    using norteNia.BLL.Controls;
    using norteNia.Core.Config.Constants;
    using norteNia.DAL.BusinessObjects;
    using Core.DBO.Entity.Categories;
    using Core.DBO.Entity.Products;
    using Core.Web.Admin.Controls.Viewer;
    using Core.Web.Admin.PageElements;
    using Core.Web.Objects.Actions;
    using Core.Web.Objects.Controls;
    using Core.Web.Objects.EntityUrls.Config;

    public partial class CategoryViewerPage : CoreViewerPage<Category>
    {
        #region Overriden Properties

        /// <summary>
        /// Gives the base viewer page its concrete control.
        /// </summary>
        protected override IViewerControl<Category> Viewer
        {
            get
            {
                return this.CategoryViewer;
            }
        } // Viewer

        #endregion

        #region Overriden Methods

        protected override void AddActionButtons()
        {
            base.AddActionButtons();

            // Passes the category-products tab ID from the redirection config to the related-items
            // action for Category and Product. VerticalToolbar is used without a null check.
            var action     = new EditRelatedItemsAction<Category, Product>(this, Config<RedirectionParametersConfig>.Current.EditCategoryProductsTabID);
            var actionLink = new ActionButton(action);
            this.VerticalToolbar.AddButton(actionLink);
        } // AddActionButtons

        #endregion

        #region IModulePage Members


        /// <summary>
        /// Uses the same module as the other category pages.
        /// </summary>
        public override int ModuleID
        {
            get
            {
                return (int)DBO.Static.Modules.CategoryManagement;
            }
        }


        #endregion
    } // CategoryViewerPage
} // Core.Web.Admin.Pages.CategoryPages
