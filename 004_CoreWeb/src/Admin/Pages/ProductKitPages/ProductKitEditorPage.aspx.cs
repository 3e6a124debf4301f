/*
 * Editor page for a product kit, with tabs for details, kit item categories, related categories
 * and items whose titles come from kit config. OnInit puts the edited kit's product into the
 * shared entity storage so code reading the Product bean sees it. The toolbar adds image actions
 * after the base buttons.
 */
using System;

using norteNia.BLL;
using norteNia.BLL.Actions;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;

using Core.DBO.Config.ProductKits;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.ProductKits;
using Core.DBO.Static;

using Core.Web;
using Core.Web.Admin.Controls;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Actions.ProductImages;
using Core.Web.Objects.Actions.ProductKits;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Pages.ProductKitPages
{
	public partial class ProductKitEditorPage : Core.Web.Objects.Controls.CoreEditorPage<ProductKit>
	{
		protected override IEditablePlaceHolder<ProductKit> Editor
		{
			get { return ProductKitEditor; }
		}
		
		public override int ModuleID
		{
			get
			{
				return (int)Modules.ProductKitManagement;
			}
		}
		
		protected override void AddActionButtons()
		{
			base.AddActionButtons();
			
			var addImageAction = new AddProductKitImageAction(this);
			VerticalToolbar.AddButton(new ActionButton(addImageAction));
			
			// The library-images button is added only when the kit has an id; the add-image and
			// view-images buttons appear either way.
			if(CurrentItem.ProductKitID.HasValue)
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
			
			// When the editor has no entity, the Product bean is left untouched; display names are
			// set in both cases.
			if (null != Editor.Entity)
			{
                Global.EntityStorage.GetBean<Product>().CurrentItem = Editor.Entity.Product;
			}
			
			InitializeDisplayNames();
		}
		
		private void InitializeDisplayNames()
		{
			DetailsTab.Title = Config<ProductKitConfig>.Current.Details;
			KitItemsCategoriesTab.Title = Config<ProductKitConfig>.Current.KitItemsCategories;
			RelatedCategoriesTab.Title = Config<ProductKitConfig>.Current.RelatedCategories;
			ItemsTab.Title = Config<ProductKitConfig>.Current.Items;
		}
	}
}
