/*
 * Viewer page for one product kit whose vertical toolbar offers edit, related-item and image
 * actions. The two related-item buttons carry a tab id from redirection config, one for categories
 * and one for kit items. OnInit copies the viewed kit's product into the shared entity storage.
 */
using System;
using norteNia.BLL.Actions;
using norteNia.BLL.Controls;

using Core.DBO.Entity.ProductKits;
using Core.DBO.Static;
using Core.DBO.Entity.Categories;

using Core.Web.Admin.Controls;
using Core.Web.Admin.Controls.Viewer;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Actions.ProductImages;
using Core.Web.Objects.Actions.ProductKits;
using Core.Web.Objects.Controls;
using Core.Web.Objects.EntityUrls.Config;
using Core.Web.Objects.Utility;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Pages.ProductKitPages
{
	public partial class ProductKitViewerPage : Core.Web.Objects.Controls.CoreViewerPage<ProductKit>
	{
		protected override IViewerControl<ProductKit> Viewer
		{
			get { return ProductKitViewer; }
		}
		
		public override int ModuleID
		{
			get
			{
				return (int)Modules.ProductKitManagement;
			}
		}
		
		/// <summary>
		/// No base buttons are added here. The whole toolbar is built in a fixed order: edit,
		/// categories, items, add image, library images when the kit has an id, then view images.
		/// </summary>
		protected override void AddActionButtons()
		{
			GoToEditorPageAction editAction = new GoToEditorPageAction(this);
			ActionButton editProduct = new ActionButton(editAction);
			VerticalToolbar.AddButton(editProduct);
			
			EditRelatedItemsAction<ProductKit, Category> viewCategoriesAction = new EditRelatedItemsAction<ProductKit, Category>(this, Config<RedirectionParametersConfig>.Current.EditRelatedCategoriesTabID);
			ActionButton navigateCategories = new ActionButton(viewCategoriesAction);
			VerticalToolbar.AddButton(navigateCategories);

			var editItemsAction = new EditRelatedItemsAction<ProductKit, ProductKitItem>(this, Config<RedirectionParametersConfig>.Current.EditProductKitItemsTabID);
			VerticalToolbar.AddButton(new ActionButton(editItemsAction));
			
			var addImageAction = new AddProductKitImageAction(this);
			VerticalToolbar.AddButton(new ActionButton(addImageAction));
			
			// A kit without an id gets no library-images button.
			if (CurrentItem.ProductKitID.HasValue)
			{
				var libraryImagesAction = new GoToLibraryImagesAction(this.CurrentItem);
				VerticalToolbar.AddButton(new ActionButton(libraryImagesAction));
			}

			var viewImages = new ViewProductKitImagesAction(this);
			VerticalToolbar.AddButton(new ActionButton(viewImages));
		}
		
		protected override void OnInit(System.EventArgs e)
		{
			base.OnInit(e);

			// Skipped when the viewer has no entity; otherwise the kit's product becomes the
			// current item of the Product bean.
			if (null != Viewer.Entity)
			{
                Global.EntityStorage.GetBean<Core.DBO.Entity.Products.Product>().CurrentItem = Viewer.Entity.Product;
			}
		}
	}
}
