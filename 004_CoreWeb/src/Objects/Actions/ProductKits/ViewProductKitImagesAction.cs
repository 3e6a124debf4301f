/*
 * Defines the action that lists a product kit's images, using the same title, description strings
 * and icons as the product image listing.
 */
using Core.DBO.Entity.ProductKits;
using Core.DBO.Entity.Products;
using norteNia.BLL.Web;
using norteNia.BLL.Actions;
using norteNia.Core.Config.Constants;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions.ProductKits
{
	public class ViewProductKitImagesAction : ViewChildrenAction<ProductKit, ProductImage>
	{
		public ViewProductKitImagesAction(IManagementController controller)
			: base(controller)
		{
			this.ActionDescription = new ActionDescription(Config<ActionsUI>.Current.ViewImagesActionTitle, Config<ActionsUI>.Current.ViewProductImagesActionDescription);
			this.ActionDescription.EnabledImage = ImageCollection.ViewImages;
			this.ActionDescription.DisabledImage = ImageCollection.ViewImagesDisabled;
		}
	}
}
