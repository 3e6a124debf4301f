/*
 * Editor page for a product, with details, attributes, categories and related-products tabs titled
 * from product config. For a product that has an id, the vertical toolbar adds image, file and
 * duplicate actions after the base buttons. New-product pages first pass CheckProductsLimit, a
 * static check that compares the product count with a limit decrypted from config and throws once
 * the count has reached it.
 */
using System;

using norteNia.BLL;
using norteNia.BLL.Actions;
using norteNia.BLL.Controls;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Constants;

using Core.DBO.Entity.Products;
using Core.DBO.Config.Products;
using Core.DBO.Service.Products;
using Core.DBO.Static;

using Core.Web;
using Core.Web.Admin.Controls;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Actions.ProductFiles;
using Core.Web.Objects.Actions.ProductImages;
using Core.Web.Objects.Actions.Products;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Pages.ProductPages
{
	public partial class ProductEditorPage : Core.Web.Objects.Controls.CoreEditorPage<Product>
	{
		protected override IEditablePlaceHolder<Product> Editor
		{
			get { return ProductEditor; }
		}
		
		public override int ModuleID
		{
			get
			{
				return (int)Modules.ProductManagement;
			}
		}
		
		protected override void AddActionButtons()
		{
			base.AddActionButtons();
			
			// All five extra buttons need a product id; a product without one shows only the base
			// buttons.
			if (CurrentItem.ProductID.HasValue)
			{
			    AddImageAction addImageAction = new AddImageAction(this);
			    VerticalToolbar.AddButton(new ActionButton(addImageAction));

			    GoToLibraryImagesAction libraryImagesAction = new GoToLibraryImagesAction(this.CurrentItem);
			    VerticalToolbar.AddButton(new ActionButton(libraryImagesAction));

			    ViewImagesAction viewImages = new ViewImagesAction(this);
			    VerticalToolbar.AddButton(new ActionButton(viewImages));

			    AddFileAction fileAction = new AddFileAction(this);
			    VerticalToolbar.AddButton(new ActionButton(fileAction));
			    
			    var duplicateAction = new DuplicateSingleProductAction(this);
			    VerticalToolbar.AddButton(new ActionButton(duplicateAction));
	    	}
		}
		
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			// Only new-product pages are limited; opening an existing product skips the count, so
			// that product can still be edited once the limit is reached.
			if (PageType.New.Equals(UrlContext.PageType))
			{
			    CheckProductsLimit();
			}

			// Tab titles are set only after a passing limit check, or directly when the page is
			// not a new-product page.
			InitializeDisplayNames();
		}

		/// <summary>
		/// Creating a product is refused once the total product count reaches the limited number.
		/// If the decrypted setting does not parse, limit stays 0 and every new-product page
		/// throws. The product import calls it before each product it creates.
		/// </summary>
		public static void CheckProductsLimit()
		{
			string val = EncryptionUtility.Current.Decrypt(Config<Core.Web.Constants.Constants>.Current.ProductsSecret);
			int limit;
			int.TryParse(val, out limit);
			
			// The count is taken with no filter. Example: a limit of 50 with a count of 50 gives
			// 50 >= 50 and throws, while a count of 49 passes.
			int productsCount = Factory<Product>.Current.GetCount();
			if (productsCount >= limit)
			{
			    throw new CustomException(string.Format("You can not create more producs in limited version (limit - {0}).", limit));
			}
		}
		
		private void InitializeDisplayNames()
		{
			DetailsTab.Title = Config<ProductConfig>.Current.DetailsTabTitle;
			RelatedAttributesTab.Title = Config<ProductConfig>.Current.RelatedAttributesTabTitle;
			RelatedCategoriesTab.Title = Config<ProductConfig>.Current.RelatedCategoriesTabTitle;
			RelatedProductsTab.Title = Config<ProductConfig>.Current.RelatedProductsTabTitle;
		}
	}
}
