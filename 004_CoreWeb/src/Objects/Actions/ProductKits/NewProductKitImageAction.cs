/*
 * Defines the new-image action on a product kit's image listing, enabled only while the kit's
 * product has fewer images than the decrypted allowed count.
 */
using Core.DBO.Entity.ProductKits;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using norteNia.DAL.Constants;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;

namespace Core.Web.Objects.Actions.ProductKits
{
	public class NewProductKitImageAction : NewChildOnChildrenListingAction<ProductKit, ProductImage>
	{
		private readonly Product product;

		public NewProductKitImageAction(IManagementController controller, ProductKit kit, string childEntityTitle)
			: base(controller, childEntityTitle)
		{
			// Only the kit's product is kept, because images are counted per product.
			this.product = kit.Product;
		}

		public override bool Enabled
		{
			get
			{
				int imagesCount = ProductImageService.Instance.GetImagesCount(product);

				string productImagesSecret = EncryptionUtility.Current.Decrypt(Config<Constants.Constants>.Current.ProductImagesSecret);

				int allowedImagesCount;
				int.TryParse(productImagesSecret, out allowedImagesCount);

				// For example, with an allowed count of 3, the action is enabled at 2 images and
				// disabled at 3.
				return base.Enabled && (allowedImagesCount > imagesCount);
			}
		}
	}
}
