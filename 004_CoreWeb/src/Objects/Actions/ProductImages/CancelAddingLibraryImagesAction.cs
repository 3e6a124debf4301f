/*
 * Defines the cancel button of the add-images-from-library page, which redirects back to the image
 * listing of the product with the given ID.
 */
using Core.Web.Constants.UI;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Utility;
using Core.DBO.Entity.Products;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Actions;
using norteNia.BLL.Web.UrlBuilding;

namespace Core.Web.Objects.Actions.ProductImages
{
	public class CancelAddingLibraryImagesAction : SimpleRedirectionAction
	{
		public CancelAddingLibraryImagesAction(int productID)
			: base(new ActionDescription(Config<ActionsUI>.Current.CancelActionTitle, Config<ActionsUI>.Current.CancelActionDescription))
		{
			IEntityUrlBuilder builder = Global.AdminUrlFactory.CreateBuilder();
			// The URL is computed once, at construction.
			this.RedirectionUrl = builder.GetClientListingUrl<ProductImage, Product>(productID);
		}
	}
}
