/*
 * Editor page for one product image, built on the generic editor base. It binds the
 * ProductImageEditor control, reports the image module and resolves the parent from the URL. The
 * parent can be a product or a product kit. When the URL names a kit, the kit and the kit's
 * product both go into the shared entity storage, and AddActionButtons later reads that storage to
 * point its back button at whichever parent is set. On a new-image request, OnInit counts the
 * product's images against a decrypted limit and throws before the tab title is set.
 */
using System;
using System.Collections.Generic;
using norteNia.BLL;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.BLL.Actions;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Constants;
using norteNia.BLL.Web;

using Core.DBO.Entity.Products;
using Core.DBO.Config.Products;
using Core.DBO.Service.Products;
using Core.DBO.Static;

using Core.Web;
using Core.Web.Admin.Controls;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Objects;
using Core.Web.Objects.EntityUrls;
using Core.Web.Objects.EntityUrls.Config;


namespace Core.Web.Admin.Pages.ProductImagePages
{
	public partial class ProductImageEditorPage : Core.Web.Objects.Controls.CoreEditorPage<ProductImage>
	{
		protected override IEditablePlaceHolder<ProductImage> Editor
		{
			get { return ProductImageEditor; }
		}
		
		public override int ModuleID
		{
			get { return (int)Modules.ProductImagesManagement; }
		}
		
		/// <summary>
		/// Runs the base lookup first, then fills the Product and ProductKit beans from parent ids
		/// in the URL context. If both ids are present, the Product bean set from the product id is
		/// overwritten by the kit's own product.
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
				// A kit id with no matching kit leaves both beans as they were, so the Product
				// bean keeps only what a product id in the URL gave it.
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
		/// When storage holds a kit, the back button targets the kit viewer; otherwise it targets
		/// the product viewer. This button is added to the vertical toolbar ahead of the base
		/// class's buttons.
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
		
		protected override void OnInit(System.EventArgs e)
		{
			base.OnInit(e);
			
			// The limit check runs only on new-image pages and only when storage has a current
			// product; editing an existing image skips it.
			if (PageType.New.Equals(UrlContext.PageType))
			{
				var bean = Global.EntityStorage.GetBean<Product>();
				if (bean != null)
				{
					Product entity = bean.CurrentItem;
					if (entity != null)
					{
						int imagesCount = ProductImageService.Instance.GetImagesCount(entity);
						// The limit is decrypted from config on each request. If the result does
						// not parse as an integer, TryParse leaves limit at 0 and every new-image
						// page for a product throws. Example: a limit of 10 with 10 existing
						// images gives 10 >= 10, so the exception is raised, while 9 images pass.
						string val = EncryptionUtility.Current.Decrypt(Config<Core.Web.Constants.Constants>.Current.ProductImagesSecret);
						int limit;
						int.TryParse(val, out limit);

						if (imagesCount >= limit)
						{
							throw new CustomException(string.Format("You can not add more then {0} images per product in limited version.", limit));
						}
					}
				}
			}
			
			// The tab title is set after the limit check, so this line is not reached when the
			// check throws.
			DetailsTab.Title = Config<ProductImageConfig>.Current.UploadTabTitle;
		}
		
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			// The menu is set to the product management module, while ModuleID reports the image
			// module.
			MenuAssistant.Instance.SetModule(this, Modules.ProductManagement);
		}
	}
}
