/*
 * Checks that the subscription page finds its current product from the productUrl query value
 * alone, and only among products of the subscription type. Each page is made after the Request
 * call whose query it must read. An ordinary product's address and an unknown address both end in
 * an HttpException with code 404.
 */
using System.Web;
using Core.DBO.Entity.Products;
using Core.DBO.Static;
using Core.Tests.Shared;
using Xunit;

namespace Core.Web.Tests
{
    public class SubscriptionPageTests : ShopJobTests
    {
        public SubscriptionPageTests(ShopDatabase database) : base(database)
        {
        }

        [Fact]
        public void SubscriptionPageShowsTheOfferOfItsAddressAndNoOtherProduct()
        {
            Product month = NewProduct("club-month", 9m, ProductTypes.Subscription);
            Product year = NewProduct("club-year", 90m, ProductTypes.Subscription);
            // Made without the subscription type, so this page must not serve its address.
            NewProduct("club-kettle", 10m);

            // subscriptions/<url>.aspx is rewritten to SubscriptionPage.aspx?productUrl=<url>.
            Request("SubscriptionPage.aspx", "productUrl=club-month", null);
            Assert.Equal(month.ProductID, new SubscriptionPage().CurrentProduct.ProductID);
            Request("SubscriptionPage.aspx", "productUrl=club-year", null);
            Assert.Equal(year.ProductID, new SubscriptionPage().CurrentProduct.ProductID);

            foreach (string url in new[] { "club-kettle", "club-none" })
            {
                Request("SubscriptionPage.aspx", "productUrl=" + url, null);
                Assert.Equal(404, Assert.Throws<HttpException>(() => new SubscriptionPage().CurrentProduct).GetHttpCode());
            }
        }
    }
}
