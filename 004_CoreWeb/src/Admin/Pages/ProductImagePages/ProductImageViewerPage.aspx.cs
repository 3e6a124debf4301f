/*
 * Read-only viewer page for a single product image whose parent is either a product or a product
 * kit. URL parent ids are loaded into the shared entity storage. The URL and storage are checked
 * by the image-specific validators after the base checks, and the back button on the vertical
 * toolbar follows whichever parent ended up in storage.
 */
using System;
using System.Collections.Generic;

using norteNia.BLL.Actions;
using norteNia.BLL.Controls;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.DAL.BusinessObjects;

using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using Core.DBO.Static;

using Core.Web;
using Core.Web.Admin.Controls;
using Core.Web.Objects;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility;

namespace Core.Web.Admin.Pages.ProductImagePages
{
	public partial class ProductImageViewerPage : Core.Web.Objects.Controls.CoreViewerPage<ProductImage>
	{
		protected override IViewerControl<ProductImage> Viewer
		{
			get { return ProductImageViewer; }
		}
		
		public override int ModuleID
		{
			get
			{
				return (int)Modules.ProductImagesManagement;
			}
		}
		
		/// <summary>
		/// If the URL carries both ids, the kit's product replaces the product loaded by id; a kit
		/// id with no matching kit changes nothing.
		/// </summary>
		protected override void UpdateEntityStorageByUrlContext()
		{
			base.UpdateEntityStorageByUrlContext();

			int? productId = UrlContextAssistant.GetParentIdFromUrlContext<Product>(UrlContext);
			if (productId.HasValue)
			{
                base.UpdateEntityStorageByID<Product>(productId.Value);
			}
			
			int? kitId = UrlContextAssistant.GetParentIdFromUrlContext<Core.DBO.Entity.ProductKits.ProductKit>(UrlContext);
			if (kitId.HasValue)
			{
				var kit = Factory<Core.DBO.Entity.ProductKits.ProductKit>.Current.GetByID(kitId);
				if (kit != null)
				{
                    Global.EntityStorage.GetBean<Core.DBO.Entity.ProductKits.ProductKit>().CurrentItem = kit;
					Global.EntityStorage.GetBean<Product>().CurrentItem = kit.Product;
				}
			}
		}
		
		protected override List<BreadCrumbsItem> BuildBreadCrumbs()
		{
			return BreadCrumbsBuilder.BuildImageBreadCrumbs(base.UrlBuilder, base.UrlContext);
		}
		
		/// <summary>
		/// Base validation runs first; the image validator then receives the whole page rather than
		/// the context argument.
		/// </summary>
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
		
		/// <summary>
		/// Reads the kit bean filled during URL handling. A stored kit sends the back button to the
		/// kit viewer, otherwise it goes to the product viewer, and this happens before the base
		/// buttons are added.
		/// </summary>
		protected override void AddActionButtons()
		{
			var kit = Global.EntityStorage.GetBean<Core.DBO.Entity.ProductKits.ProductKit>().CurrentItem;
			if (kit != null)
			{
				GoToParentViewerAction<Core.DBO.Entity.ProductKits.ProductKit> gotoParentAction = new GoToParentViewerAction<Core.DBO.Entity.ProductKits.ProductKit>(this);
				VerticalToolbar.AddButton(new ActionButton(gotoParentAction));
			}
			else
			{
				GoToParentViewerAction<Product> gotoParentAction = new GoToParentViewerAction<Product>(this);
				VerticalToolbar.AddButton(new ActionButton(gotoParentAction));
			}
			
			base.AddActionButtons();
		}
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The menu highlights product management, while ModuleID reports the image module.
			MenuAssistant.Instance.SetModule(this, Modules.ProductManagement);
		}
	}
}
