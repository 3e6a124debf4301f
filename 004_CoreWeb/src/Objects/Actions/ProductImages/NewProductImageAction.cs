/*
 * Defines the new-image action on a product's image listing, enabled only while the product passed
 * in has fewer images than the decrypted allowed count.
 */
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using norteNia.DAL.Constants;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;

namespace Core.Web.Objects.Actions.ProductImages
{
	public class NewProductImageAction : NewChildOnChildrenListingAction<Product, ProductImage>
	{
		private readonly Product product;

		public NewProductImageAction(IManagementController controller, Product product, string childEntityTitle)
			: base(controller, childEntityTitle)
		{
			this.product = product;
		}

		public override bool Enabled
		{
			get
			{
				// The count and the limit are worked out again on every Enabled read, so images
				// added since construction are included.
				int count = ProductImageService.Instance.GetImagesCount(this.product);

				string productImagesSecret = EncryptionUtility.Current.Decrypt(Config<Constants.Constants>.Current.ProductImagesSecret);

				int allowedImagesCount;
				int.TryParse(productImagesSecret, out allowedImagesCount);

				return base.Enabled && (allowedImagesCount > count);
			}
		}
	}
}
