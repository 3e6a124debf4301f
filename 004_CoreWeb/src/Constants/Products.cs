using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

namespace Core.Web.Constants
{
    /// <summary>
    /// Product settings of the admin area.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Web/Products.xml")]
    public class Products : norteNia.Core.Config.Constants.Config<Products>
    {
        /// <summary>
        /// IDs of the product types (Core.DBO.Static.ProductTypes) an administrator can add to an
        /// order: inventory and digital products. Kits, gift vouchers and subscriptions come only
        /// through the basket, which builds their items.
        /// </summary>
        public int[] AllowedToBeAddedToOrderProductTypes = new[] { 1, 2 };
    }
}
