namespace Core.Web.Controls.Subscriptions
{
    using System.Web.UI;
    using System.Web.UI.WebControls;

    using Core.DBO.Entity.Products;
    using Core.DBO.Service.Products;
    using Core.Web.Objects.Controls;

    using norteNia.Core.Config.Constants;
    using norteNia.Core.Logging;
    using Core.Web.Objects.Presentation;

    /// <summary>
    /// Exposes the product of the hosting page. CurrentProduct throws CustomException when the page
    /// does not implement IProductPage, so this control works only on product pages and fails on
    /// first access anywhere else.
    /// </summary>
    public class SubscriptionDetails : FrontControl
    {
        protected Product CurrentProduct
        {
            get
            {
                var productPage = Page as IProductPage;

                if (productPage == null)
                {
                    throw new norteNia.Core.Logging.CustomException("Page should implement IProductPage interface.");
                }

                return productPage.CurrentProduct;
            }
        }
    }
}
