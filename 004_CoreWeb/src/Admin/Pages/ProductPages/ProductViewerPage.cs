/*
 * Shows a single product in the admin area through the ProductViewer control and fills the page's
 * vertical toolbar with the actions for that product. The base viewer page receives the control
 * through Viewer and the module through ModuleID. AddActionButtons adds the editing buttons for
 * every product. It adds the image and file buttons only once the product has an ID.
 */
using System;
using System.Web.UI;
using Core.DBO;
using Core.DBO.Config.Customers;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Security;
using Core.DBO.Static;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Admin.Controls.Viewer;
using Core.Web.Admin.PageElements;
using Core.Web.Admin.Pages.ProductPages;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Actions.ProductFiles;
using Core.Web.Objects.Actions.ProductImages;
using Core.Web.Objects.Actions.Products;
using Core.Web.Objects.Controls;
using Core.Web.Objects.EntityUrls.Config;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.Integration.Lucene;
using norteNia.Validation;

namespace Core.Web.Admin.Pages.ProductPages
{
    public class ProductViewerPage : CoreViewerPage<Product>
    {
        protected norteNia.BLL.Ajax.UpdatePanel ProductViewerUpdatePanel;
        protected HelpButton HelpButton;
        protected ProductViewer ProductViewer;

        /// <summary>
        /// Hands the ProductViewer control declared above to the generic viewer base page, so the
        /// base viewer logic works on products.
        /// </summary>
        protected override IViewerControl<Product> Viewer
        {
            get { return ProductViewer; }
        }

        public override int ModuleID
        {
            get { return (int)Modules.ProductManagement; }
        }

        #region Buttons

        /// <summary>
        /// The editing buttons go first. The image and file buttons follow only when
        /// CurrentItem.ProductID is not null, so a product without an ID gets just the editing set.
        /// </summary>
        protected override void AddActionButtons()
        {
            AddEditActionButtons();

            //AddFileButtons
            if (CurrentItem.ProductID != null)
            {
                AddImageAction addImageAction = new AddImageAction(this);
                VerticalToolbar.AddButton(new ActionButton(addImageAction));

                // Unlike the other actions here, this one is built from the current product itself
                // rather than from the page.
                GoToLibraryImagesAction libraryImagesAction = new GoToLibraryImagesAction(CurrentItem);
                VerticalToolbar.AddButton(new ActionButton(libraryImagesAction));

                ViewImagesAction viewImagesAction = new ViewImagesAction(this);
                VerticalToolbar.AddButton(new ActionButton(viewImagesAction));

                AddFileAction addFileAction = new AddFileAction(this);
                VerticalToolbar.AddButton(new ActionButton(addFileAction));
            }
        }

        private void AddEditActionButtons()
        {
            GoToEditorPageAction goToEditorPageAction = new GoToEditorPageAction(this);
            VerticalToolbar.AddButton(new ActionButton(goToEditorPageAction));

            // Each related-items action takes the page plus a tab ID from
            // RedirectionParametersConfig. The three buttons differ only in the related entity
            // type and in which tab that ID names.
            EditRelatedItemsAction<Product, Category> editCategoriesAction = new EditRelatedItemsAction<Product, Category>(this, Config<RedirectionParametersConfig>.Current.EditRelatedCategoriesTabID);
            VerticalToolbar.AddButton(new ActionButton(editCategoriesAction));

            EditRelatedItemsAction<Product, Product> editProductsAction = new EditRelatedItemsAction<Product, Product>(this, Config<RedirectionParametersConfig>.Current.EditRelatedProductsTabID);
            VerticalToolbar.AddButton(new ActionButton(editProductsAction));

            // Attribute is fully qualified because the using directives bring in both
            // System.Attribute and the entity Attribute, and the short name would be ambiguous.
            EditRelatedItemsAction<Product, Core.DBO.Entity.Attributes.Attribute> editAttributesAction = new EditRelatedItemsAction<Product, Core.DBO.Entity.Attributes.Attribute>(this, Config<RedirectionParametersConfig>.Current.EditRelatedAttributesTabID);
            VerticalToolbar.AddButton(new ActionButton(editAttributesAction));
            
            DuplicateSingleProductAction duplicateAction = new DuplicateSingleProductAction(this);
            VerticalToolbar.AddButton(new ActionButton(duplicateAction));
        }

        #endregion
    }
}
