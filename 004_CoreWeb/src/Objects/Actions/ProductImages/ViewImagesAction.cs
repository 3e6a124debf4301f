/*
 * Defines the action that lists a product's images with its own enabled and disabled icons;
 * visibility and enablement are inherited from ViewChildrenAction.
 */
using norteNia.Core.Config.Constants;
using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using Core.DBO.Entity.Products;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions.ProductImages
{
	public class ViewImagesAction : ViewChildrenAction<Product, ProductImage>
	{
		public ViewImagesAction(IManagementController controller)
			: base(controller)
		{
			this.ActionDescription = new ActionDescription(Config<ActionsUI>.Current.ViewImagesActionTitle, Config<ActionsUI>.Current.ViewProductImagesActionDescription);
			this.ActionDescription.EnabledImage = ImageCollection.ViewImages;
			this.ActionDescription.DisabledImage = ImageCollection.ViewImagesDisabled;
		}
	}
}
