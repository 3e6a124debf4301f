/*
 * Defines the action that adds an image from a product kit's details page, disabled once the image
 * limit from the decrypted config value is reached.
 */
using norteNia.Core.Config.Constants;
using norteNia.DAL.Constants;
using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using Core.DBO.Entity.ProductKits;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions.ProductKits
{
	public class AddProductKitImageAction : AddChildOnParentDetailsAction<ProductKit, ProductImage>
	{
		public AddProductKitImageAction(IManagementController controller)
			: base(controller)
		{
			this.ActionDescription = new ActionDescription(Config<ActionsUI>.Current.AddImageActionTitle, Config<ActionsUI>.Current.AddProductKitImageActionDescription);
			this.ActionDescription.EnabledImage = ImageCollection.AddImage;
			this.ActionDescription.DisabledImage = ImageCollection.AddImageDisabled;
		}

		public override bool Enabled
		{
			get
			{
				// Stays true when no Product bean or current product is found, so only
				// base.Enabled decides.
				bool isEnabled = true;

				// The limit check reads the current item of the Product bean, not the ProductKit
				// bean, and counts that product's images.
				IEntityBean<Product> bean = Global.EntityStorage.GetBean<Product>();
				if (bean != null)
				{
					Product product = bean.CurrentItem;
					if (product != null)
					{
						int count = ProductImageService.Instance.GetImagesCount(product);

						string productImagesSecret = EncryptionUtility.Current.Decrypt(Config<Constants.Constants>.Current.ProductImagesSecret);

						int allowedImagesCount;
						// Decrypted text that does not parse leaves the allowed count at 0.
						int.TryParse(productImagesSecret, out allowedImagesCount);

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
