/*
 * Defines the action that adds an image from a product's details page, disabled once the current
 * product has reached the allowed image count.
 */
using norteNia.Core.Config.Constants;
using norteNia.DAL.Constants;
using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions.ProductImages
{
	public class AddImageAction : AddChildOnParentDetailsAction<Product, ProductImage>
	{
		public AddImageAction(IManagementController controller)
			: base(controller)
		{
			this.ActionDescription = new ActionDescription(Config<ActionsUI>.Current.AddImageActionTitle, Config<ActionsUI>.Current.AddProductImageActionDescription);
			this.ActionDescription.EnabledImage = ImageCollection.AddImage;
			this.ActionDescription.DisabledImage = ImageCollection.AddImageDisabled;
		}

		public override bool Enabled
		{
			get
			{
				// Starts as true, so with no Product bean or no current product, only base.Enabled
				// decides.
				bool isEnabled = true;

				IEntityBean<Product> bean = Global.EntityStorage.GetBean<Product>();
				if (bean != null)
				{
					Product product = bean.CurrentItem;
					if (product != null)
					{
						int count = ProductImageService.Instance.GetImagesCount(product);

						string productImagesSecret = EncryptionUtility.Current.Decrypt(Config<Constants.Constants>.Current.ProductImagesSecret);

						int allowedImagesCount;
						// If the decrypted text is not an integer, TryParse leaves
						// allowedImagesCount at 0, and the check below then fails for any
						// non-negative image count.
						int.TryParse(productImagesSecret, out allowedImagesCount);

						// For example, an allowed count of 5 with 5 images gives false; with 4
						// images it gives true.
						isEnabled = (allowedImagesCount > count);
					}
				}

				if (base.Enabled)
				{
					return isEnabled;
				}
				
				return false;
			}
		}
	}
}
