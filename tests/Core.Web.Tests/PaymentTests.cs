using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Xml.Serialization;
using Core.DBO.Entity.Orders;
using Core.DBO.Service.Orders;
using Core.DBO.Static;
using Core.Tests.Shared;
using Core.Web.Constants;
using Core.Web.Objects.Payment;
using norteNia.Core.Config.Constants;
using Xunit;

namespace Core.Web.Tests
{
    public class PaymentTests : IClassFixture<ShopDatabase>
    {
        public PaymentTests(ShopDatabase database)
        {
            database.Connect();
        }

        [Fact]
        public void EachMethodTheCustomersListOffersHasAPaymentPage()
        {
            List<PaymentType> offered = PaymentTypeService.Instance.GetUserEnabledPaymentTypes(true);
            Assert.Equal(6, offered.Count);

            // SelectPaymentMethod sends the chosen method to its rule in Config/Web/PaymentPages.xml;
            // the default rules are made from the address of the current request. Under Mono a request
            // made outside the web server has no configuration, so what reads it is made before.
            Assert.NotNull(Config<norteNia.BLL.Constants.BllConstants>.Current);
            Assert.NotNull(Config<norteNia.BLL.Constants.UrlConstants>.Current);
            Assert.NotNull(Config<UrlConstants>.Current);
            Assert.NotNull(new XmlSerializer(typeof(PaymentPages)));
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://shop.test/", ""), new HttpResponse(TextWriter.Null));
            Dictionary<string, string> rules;
            try
            {
                rules = Config<PaymentPages>.Current.Rules;
            }
            finally
            {
                HttpContext.Current = null;
            }

            foreach (PaymentType method in offered)
            {
                Assert.Contains(((PaymentTypes)method.PaymentTypeID).ToString(), rules.Keys);
            }
        }

        [Fact]
        public void GoogleCheckoutRequestGoesToTheEnvironmentOfTheConfiguredPaymentUrl()
        {
            UKGoogleCheckoutRequestBuilder builder = new UKGoogleCheckoutRequestBuilder();
            try
            {
                GlobalSettingsCollection.Instance.GcheckoutCurrencyID.Value = "1";
                GlobalSettingsCollection.Instance.GcheckoutPaymentUrl.Value = "https://checkout.google.com/api/checkout/v2/merchantCheckout/Merchant/1234567890";
                Assert.Equal(GCheckout.EnvironmentType.Production, builder.BuildRequest(new PaymentOrder()).Environment);

                GlobalSettingsCollection.Instance.GcheckoutPaymentUrl.Value = "https://sandbox.google.com/checkout/api/checkout/v2/merchantCheckout/Merchant/1234567890";
                Assert.Equal(GCheckout.EnvironmentType.Sandbox, builder.BuildRequest(new PaymentOrder()).Environment);
            }
            finally
            {
                GlobalSettingsCollection.Instance.GcheckoutPaymentUrl.Value = null;
                GlobalSettingsCollection.Instance.GcheckoutCurrencyID.Value = null;
            }
        }
    }
}
