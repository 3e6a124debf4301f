/*
 * Duplicates the single product held in entity storage and, on success, opens the editor page of
 * the copy. The product comes from the Product bean's CurrentItem. The service result carries the
 * new Duplicate, and its ProductID builds the editor URL.
 */
using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using norteNia.Core;
using norteNia.Core.Config.Constants;
using norteNia.Core.Extension;
using norteNia.Core.Logging;

using log4net.Core;

using Core.DBO.Entity.Products;
using Core.Web.Constants.UI;
using Core.Web.Objects.Upload;
using Core.DBO.Service.Products;
using Core.DBO.Static;

namespace Core.Web.Objects.Actions.Products
{
	public class DuplicateSingleProductAction : NavigationAction
	{
		/// <summary>
		/// Yields null when entity storage holds no Product bean.
		/// </summary>
		protected Product CurrentProduct
		{
			get
			{
				Product currentProduct = null;
				IEntityBean<Product> bean = Global.EntityStorage.GetBean<Product>();

				if (bean != null)
				{
					currentProduct = bean.CurrentItem;
				}

				return currentProduct;
			}
		}

		public DuplicateSingleProductAction(IManagementController controller)
			: base(controller)
		{
			ActionDescription = new ActionDescription(Config<ActionsUI>.Current.DuplicateProductsActionTitle, Config<ActionsUI>.Current.DuplicateProductsActionDescription, ImageCollection.DuplicateProducts);
		}

		public override void DoAction()
		{
			Core.DBO.Service.Products.ProductDuplication.DuplicateProductResult duplicateResult = ProductService.Instance.Duplicate(CurrentProduct, ProductImageDescriptor.Instance);

			if (duplicateResult.IsSuccess)
			{
				// The success message goes on the session-level result, and the controller
				// navigates away right after. The failure branch below uses the request-level
				// result and does not navigate.
				ApplicationInstance.Instance.SessionActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Success, Config<Messages>.Current.SuccessfulDuplicationMessage);
				string editPageUrl = UrlBuilder.GetClientEditorUrl(typeof(Product), duplicateResult.Duplicate.ProductID.NullSafe(), null);
				Controller.GoToPage(editPageUrl);
			}
			else
			{
				// Here the support address is read from GlobalSettingsCollection and placed into
				// SomeErrorMessageTemplate.
				string supportEmail = GlobalSettingsCollection.Instance.SupportEmailValue;
				string message = string.Format(Config<norteNia.Core.Constants.Messages>.Current.SomeErrorMessageTemplate, supportEmail);
				ApplicationInstance.Instance.RequestActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Warning, message);
				Logger.Log(Level.Error, duplicateResult.Description);
			}
		}
	}
}
