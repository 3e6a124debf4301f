/*
 * Creates products, but only while the product count is below a limit and a product type is
 * enabled for the user.
 */
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Constants;

using Core.Web.Constants;
using Core.DBO.Entity.Products;
using Core.DBO.Config.Products;
using Core.DBO.Service.Products;

namespace Core.Web.Objects.Actions.Products
{
	public class NewProductAction : NewAction<Product>
	{
		public NewProductAction(IManagementController controller)
			: base(controller, Config<ProductConfig>.Current.EntityTitle)
		{
		}

		public override bool Enabled
		{
			get
			{
				// The limit is the decrypted ProductsSecret parsed as an int. A failed parse
				// leaves 0, which disables the action. With a limit of 50 and 50 existing
				// products, 50 < 50 is false, so the action is disabled.
				string productsSecret = EncryptionUtility.Current.Decrypt(Config<Constants.Constants>.Current.ProductsSecret);
				int maxProductsCount;
				int.TryParse(productsSecret, out maxProductsCount);
				int productsCount = Factory<Product>.Current.GetCount();

				return base.Enabled && (productsCount < maxProductsCount) && (ProductTypeService.Instance.GetUserEnabledTypesCount() != 0);
			}
		}
	}
}
