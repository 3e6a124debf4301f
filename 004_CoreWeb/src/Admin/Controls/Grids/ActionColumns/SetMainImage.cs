/*
 * Action column that makes a product image the product's main one. A click takes the current
 * product from entity storage, hands the clicked ID to the image service and reloads the grid
 * rows.
 */
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using norteNia.Controls.Collections.GridColumns;
using norteNia.DAL.BusinessObjects;
using Core.Web.Constants;
using norteNia.Core.Config.Constants;
using norteNia.Controls.Constants;
using Actions = Core.Web.Constants.Actions;


namespace Core.Web.Admin.Controls.Grids.ActionColumns
{
    public class SetMainImage : ActionColumn
    {
		#region Overrides

		public override string ActionTemplate
		{
			get
			{
				return Config<Actions>.Current.SetMainActionTemplate;
			}
		}

		public override string ActionPattern
		{
			get
			{
				return Config<Actions>.Current.SetMainActionPattern;
			}
		}

		public override bool IsActive(IBusinessObject item)
		{
			ProductImage productImage = item as ProductImage;
			if (productImage != null)
			{
				// Active only for saved images not yet main, with a null IsMain counting as not
				// main; other items use the base rule.
				return !productImage.IsNew && (!productImage.IsMain.HasValue || !productImage.IsMain.Value);
			}

			return base.IsActive(item);
		}

		public override bool IsClickable
		{
			get
			{
				return true;
			}
		}

		public override void ColumnClickHandler(int id)
		{
		    Product product = Global.EntityStorage.GetBean<Product>().CurrentItem;
			// Without a current, saved product the click does nothing.
			if (product != null && product.ProductID != null)
			{
				ProductImageService.Instance.SetMainImage(id, product);
				// Reloads the rows so the old and new main images show their changed state.
				this.RowCollection.RetrieveData();
			}
		}

		#endregion

		#region Constructors

		public SetMainImage()
		{
			ToolTip = Config<ControlConstants>.Current.ActionColumnSetMainToolTip;
		}

		#endregion
	}
}
