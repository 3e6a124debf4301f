/*
 * Listing page for the images of one product or one product kit, on the generic listing base. The
 * parent is resolved from URL parent ids into the shared entity storage, and AddActionButtons then
 * reads that storage: with a kit present, every button targets the kit, otherwise the product. New
 * and delete buttons go on whichever of the top and bottom toolbars exist, and navigation buttons
 * go on the vertical one. The selection checkbox column shows only when the page permission is
 * above read.
 */
using System;
using System.Collections.Generic;
using norteNia.BLL;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.BLL.Controls;
using norteNia.Core.Logging;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation;

using Core.DBO.Static;
using Core.DBO.Entity.Products;
using Core.Web;
using Core.Web.Admin.Controls;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Objects;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Actions.ProductImages;
using Core.Web.Objects.Actions.ProductKits;
using Core.DBO.Entity.ProductKits;
using Core.Web.Objects.Controls;
using Core.Web.Objects.EntityUrls;
using Core.Web.Objects.EntityUrls.Config;
using Core.Web.Objects.Utility;
using norteNia.Core.Security;

namespace Core.Web.Admin.Pages.ProductImagePages
{
	public partial class ProductImageListingPage : Core.Web.Objects.Controls.CoreListingPage<ProductImage>
	{
		public override int ModuleID
		{
			get { return (int)Modules.ProductImagesManagement;}
		}

		/// <summary>
		/// Resolves the parent the same way as the image editor and viewer pages. The product id
		/// fills the Product bean, then a found kit fills the ProductKit bean and replaces the
		/// Product bean with the kit's product.
		/// </summary>
		protected override void UpdateEntityStorageByUrlContext()
		{
			base.UpdateEntityStorageByUrlContext();

			int? productId = UrlContextAssistant.GetParentIdFromUrlContext<Product>(UrlContext);
			if (productId.HasValue)
			{
                base.UpdateEntityStorageByID<Product>(productId.Value);
			}

			int? kitId = UrlContextAssistant.GetParentIdFromUrlContext<ProductKit>(UrlContext);
			if (kitId.HasValue)
			{
				var kit = Factory<ProductKit>.Current.GetByID(kitId);
				if (kit != null)
				{
					Global.EntityStorage.GetBean<ProductKit>().CurrentItem = kit;
					Global.EntityStorage.GetBean<Product>().CurrentItem = kit.Product;
				}
			}
		}

		protected override ICollectionEditorControl<ProductImage> Listing
		{
			get { return ProductImageListing; }
		}

		protected override void AddActionButtons()
		{
			ActionButton newProductImageButton;
			ActionButton deleteImagesButton;
			ActionButton gotoParentButton;
			ActionButton viewLibraryImages;

			// The kit branch is taken whenever a kit is stored, even if a product is stored too,
			// and it uses the kit-specific new-image action.
			var kit = Global.EntityStorage.GetBean<ProductKit>().CurrentItem;
			if (kit != null)
			{
				newProductImageButton = new ActionButton(new NewProductKitImageAction(this, kit, EntityTitle));
				deleteImagesButton = new ActionButton(new DeleteSelectedItemsAction<ProductImage>(Listing));
				gotoParentButton = new ActionButton(new GoToParentViewerAction<ProductKit>(this));
				viewLibraryImages = new ActionButton(new GoToLibraryImagesAction(kit));
			}
			else
			{
				// The product is read from storage as it is and handed to both the new-image
				// action and the library-images action.
				var product = Global.EntityStorage.GetBean<Product>().CurrentItem;
				newProductImageButton = new ActionButton(new NewProductImageAction(this, product, EntityTitle));
				deleteImagesButton = new ActionButton(new DeleteSelectedItemsAction<ProductImage>(Listing));
				gotoParentButton = new ActionButton(new GoToParentViewerAction<Product>(this));
				viewLibraryImages = new ActionButton(new GoToLibraryImagesAction(product));
			}

			// The same button instances are added to both the top and bottom toolbars; each
			// toolbar is skipped when it is null.
			if (TopToolbar != null)
			{
				TopToolbar.AddButton(newProductImageButton);
				TopToolbar.AddButton(deleteImagesButton);
			}

			if (BottomToolbar != null)
			{
				BottomToolbar.AddButton(newProductImageButton);
				BottomToolbar.AddButton(deleteImagesButton);
			}

			// The parent and library buttons go only on the vertical toolbar, never on the top or
			// bottom ones.
			if (VerticalToolbar != null)
			{
				VerticalToolbar.AddButton(gotoParentButton);
				VerticalToolbar.AddButton(viewLibraryImages);
			}
		}

		protected override List<BreadCrumbsItem> BuildBreadCrumbs()
		{
			return BreadCrumbsBuilder.BuildImageBreadCrumbs(base.UrlBuilder, base.UrlContext);
		}

		protected override void ValidateUrlContext(IUrlContext context)
		{
			base.ValidateUrlContext(context);
			UrlContextValidator.ValidateImagesUrlContext(this);
		}

		protected override void ValidateEntityStorage()
		{
			base.ValidateEntityStorage();
			EntityStorageValidator.ValidateImagesEntityStorage(this);
		}
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			MenuAssistant.Instance.SetModule(this, Modules.ProductManagement);

			// Row checkboxes, which the delete action relies on for its selection, appear only
			// when the page permission ranks above Read; a read-only user sees none.
			Listing.ShowCheckBoxColumn = PagePermissions > PermissionTypes.Read;
		}
	}
}
