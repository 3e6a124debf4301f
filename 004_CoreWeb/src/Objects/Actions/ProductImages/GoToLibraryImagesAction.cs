/*
 * Defines the action that redirects to the page for adding library images to a product or a
 * product kit. Each constructor builds the target URL and works out, once, whether the image count
 * is below the decrypted allowed count. Enabled combines that stored result with the base check.
 * For a kit, the images of the kit's product are counted.
 */
using Core.Web.Constants.UI;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Utility;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.ProductKits;
using Core.DBO.Service.Products;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Constants;
using norteNia.BLL.Actions;
using norteNia.BLL.Web.UrlBuilding;

namespace Core.Web.Objects.Actions.ProductImages
{
	public class GoToLibraryImagesAction : SimpleRedirectionAction
	{
		/// <summary>
		/// Set only in a constructor, so the limit is not checked again if images are added while
		/// this instance lives.
		/// </summary>
		private readonly bool isEnabled = true;

		public GoToLibraryImagesAction(Product product)
		{
			this.ActionDescription = new ActionDescription(Config<ActionsUI>.Current.AddImagesFromLibraryActionTitle,
				Config<ActionsUI>.Current.AddProductImagesFromLibraryActionDescription, ImageCollection.AddImage);

			this.ActionDescription.DisabledImage = ImageCollection.AddImageDisabled;
			// ProductID.Value throws if the product has no ID, so the product passed in must
			// already have one.
			this.RedirectionUrl = UrlBuilder.GetAddProductImagesFromLibraryUrl(product.ProductID.Value);

			int count = ProductImageService.Instance.GetImagesCount(product);

			string productImagesSecret = EncryptionUtility.Current.Decrypt(Config<Constants.Constants>.Current.ProductImagesSecret);

			int allowedImagesCount;
			// Text that does not parse yields 0, so the comparison below fails for any
			// non-negative count.
			int.TryParse(productImagesSecret, out allowedImagesCount);

			isEnabled = (allowedImagesCount > count);
		}

		public GoToLibraryImagesAction(ProductKit productKit)
		{
			this.ActionDescription = new ActionDescription(Config<ActionsUI>.Current.AddImagesFromLibraryActionTitle,
				Config<ActionsUI>.Current.AddProductKitImagesFromLibraryActionDescription, ImageCollection.AddImage);

			this.ActionDescription.DisabledImage = ImageCollection.AddImageDisabled;
			this.RedirectionUrl = UrlBuilder.GetAddProductKitImagesFromLibraryUrl(productKit.ProductKitID.Value);

			int count = ProductImageService.Instance.GetImagesCount(productKit.Product);

			string productImagesSecret = EncryptionUtility.Current.Decrypt(Config<Constants.Constants>.Current.ProductImagesSecret);

			int allowedImagesCount;
			int.TryParse(productImagesSecret, out allowedImagesCount);

			isEnabled = (allowedImagesCount > count);
		}

		public override bool Enabled
		{
			get
			{
				return base.Enabled && this.isEnabled;
			}
		}
	}
}
