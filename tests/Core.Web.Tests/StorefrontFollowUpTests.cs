using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Currencies;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Regions;
using Core.DBO.Service.Categories;
using Core.DBO.Service.Products;
using Core.DBO.Static;
using Core.Tests.Shared;
using Core.Web.Constants;
using Core.Web.Objects.Actions.Orders;
using Core.Web.Objects.Shopping;
using norteNia.BLL.Web;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Core;
using norteNia.Core.Ajax;
using norteNia.Core.Config;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Sections;
using norteNia.Core.Config.Xml;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using Xunit;

namespace Core.Web.Tests
{
    /// <summary>
    /// Its tests set the site's configuration, which every test shares, so they run on their own.
    /// </summary>
    [CollectionDefinition("Site configuration", DisableParallelization = true)]
    public class SiteConfigurationCollection
    {
    }

    [Collection("Site configuration")]
    public class StorefrontFollowUpTests : IClassFixture<ShopDatabase>
    {
        /// <summary>
        /// A request of the site, posting the given form.
        /// </summary>
        private class SiteRequest : SimpleWorkerRequest
        {
            private readonly byte[] form;

            public SiteRequest(string form) : base("/", AppDomain.CurrentDomain.BaseDirectory, "Default.aspx", string.Empty, new StringWriter())
            {
                this.form = Encoding.ASCII.GetBytes(form);
            }

            public override string MapPath(string path) { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.TrimStart('/')); }
            public override string GetHttpVerbName() { return "POST"; }
            public override byte[] GetPreloadedEntityBody() { return form; }
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }
            public override string GetKnownRequestHeader(int index)
            {
                if (index == HeaderContentType) return "application/x-www-form-urlencoded";
                if (index == HeaderContentLength) return form.Length.ToString();
                return base.GetKnownRequestHeader(index);
            }
        }

        private class PaymentMethodPage : SelectPaymentMethod
        {
            public void Proceed()
            {
                ProceedToPaymentHandler(this, EventArgs.Empty);
            }
        }

        private class OrderItemsPage : BasePage, IManagementController
        {
            public void GoToPage(string url, IDictionary<string, string> redirectionParameters) { }
            public void GoToPage(string url) { }
            public IUrlContext UrlContext { get { return null; } }
            public IEntityUrlBuilder UrlBuilder { get { return null; } }
        }

        static StorefrontFollowUpTests()
        {
            norteNia.Integration.Lucene.Utility.IndexPath.IndexDirectoryName = "index-" + Guid.NewGuid().ToString("N");
            Global.RegisterTypes(norteNia.Core.IoC.IoC.Container);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
        }

        private readonly ShopDatabase database;

        public StorefrontFollowUpTests(ShopDatabase database)
        {
            this.database = database;
            database.Connect();
        }

        private static T Saved<T>(T entity) where T : DBBusinessObject<T>, new()
        {
            Assert.True(entity.Save().IsSuccess);
            return entity;
        }

        /// <summary>
        /// Makes the request current, with a session; within a request the connection belongs to it.
        /// </summary>
        private HttpContext Request(string form)
        {
            HttpContext context = new HttpContext(new SiteRequest(form));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("session", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            context.ApplicationInstance = new ShopJobTests.Shop { SessionActionResult = new SimpleActionResultSource() };
            HttpContext.Current = context;
            database.Connect();
            return context;
        }

        [Fact]
        public void CategoryCountsTheProductsItsListingShows()
        {
            Category kitchen = Saved(new Category { Name = "Kitchen", Url = "kitchen-f2", OrderNumber = 1, Enabled = true });
            Category cookware = Saved(new Category { Name = "Cookware", Url = "cookware-f2", ParentCategory = kitchen, OrderNumber = 2, Enabled = true });
            foreach (string url in new[] { "pan-f2", "pot-f2" })
            {
                Product product = Saved(new Product { Title = url, Url = url, Reference = url, Price = 1m, Quantity = 1 });
                Saved(new ProductCategory { Product = product, Category = cookware });
            }

            // The category page shows this count as its total and pages by it, over the products
            // that the listing's condition finds: those of the category itself.
            Dictionary<int?, CategoryProductCount> counts = CategoryProductCountService.Instance.GetProductCountsByCategoryIDs(null);
            Assert.Equal(2, counts[cookware.CategoryID].ProductsCount);
            Assert.Equal(0, counts[kitchen.CategoryID].ProductsCount);
            Assert.Equal(0, ProductService.Instance.GetProductsCount(kitchen, null));
        }

        [Fact]
        public void AnInvoiceOrderIsPlacedAndTheSessionStartsANewBasket()
        {
            Product kettle = Saved(new Product { Title = "Kettle", Url = "kettle-f10", Reference = "kettle-f10", Price = 20m, Quantity = 5 });
            // The site's configuration, as nortenia.config gives it: pages have a title, orders the
            // shop's currency.
            LocaleConfiguration locale = new LocaleConfiguration(new LocaleXmlNode { timezone = new TimezoneXmlNode(), Currency = new CurrencyXmlNode { DefaultCurrencyCode = "GBP" } });
            typeof(ConfigurationContainer).GetField("current", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null,
                new ConfigurationContainer(null, ConfigurationContainer.Current.Database, null, new WebConfiguration(new WebXmlNode()), locale, null));
            PaymentMethodPage page = new PaymentMethodPage();
            HttpContext context = Request("PaymentMethod=" + (int)PaymentTypes.Invoice);
            try
            {
                BasketStorage.Instance.AddProduct(kettle, 2);
                PaymentOrder order = BasketStorage.Instance.Order;
                typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { context });
                page.Proceed();

                // The order waits for the shop's invoice as an order placed through a payment does,
                // and a later checkout in the session makes a new one.
                Assert.True(Factory<PaymentOrder>.Current.GetByID(order.PaymentOrderID).IsPending);
                Assert.Equal(3, Factory<Product>.Current.GetByID(kettle.ProductID).Quantity);
                Assert.True(BasketStorage.Instance.IsEmpty);
                Assert.Null(BasketStorage.Instance.Order.PaymentOrderID);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        /// <summary>
        /// Answers one SMTP session on port 25 of a loopback address of its own, and gives the
        /// body of the mail sent in it.
        /// </summary>
        private static Task<string> MailSink(out string host)
        {
            Random random = new Random();
            host = string.Format("127.{0}.{1}.{2}", random.Next(1, 255), random.Next(1, 255), random.Next(2, 255));
            TcpListener listener = new TcpListener(IPAddress.Parse(host), 25);
            listener.Start();
            return Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    StreamReader reader = new StreamReader(client.GetStream());
                    StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                    List<string> data = null;
                    writer.WriteLine("220 sink");
                    for (string line = reader.ReadLine(); line != null && !line.StartsWith("QUIT"); line = reader.ReadLine())
                    {
                        if (data != null && line != ".") { data.Add(line); continue; }
                        writer.WriteLine(line.StartsWith("DATA") ? "354 go on" : "250 ok");
                        data = line.StartsWith("DATA") ? new List<string>() : data;
                        if (line == ".") break;
                    }
                    listener.Stop();
                    // The shop's mails are HTML in base64, after the headers.
                    return Encoding.UTF8.GetString(Convert.FromBase64String(string.Concat(data.GetRange(data.IndexOf(""), data.Count - data.IndexOf("")))));
                }
            });
        }

        [Fact]
        public void ResentLinksMailShowsTheOrdersTotals()
        {
            Product book = Saved(new Product { Title = "Cookbook", Url = "cookbook-a14", Reference = "EB-A14", Price = 5m, Quantity = 1 });
            Product pan = Saved(new Product { Title = "Pan", Url = "pan-a14", Reference = "PN-A14", Price = 40m, Quantity = 1 });
            CustomerProfile customer = Saved(new CustomerProfile { FirstName = "Cora", LastName = "Buyer", Address = "10 Long Lane", Town = Saved(new Town { Name = "Croydon" }) });
            PaymentOrder order = Saved(new PaymentOrder { CustomerProfile = customer, Email = "cora@shop.test", Total = 45m, Discount = 4.5m,
                GrandTotal = 40.5m, Currency = Factory<Currency>.Current.GetByID(1), IsDispatched = true });
            Saved(new PaymentOrderItem { PaymentOrder = order, Product = book, Title = "Cookbook", Quantity = 1, Price = 5m, IsDigital = true });
            Saved(new PaymentOrderItem { PaymentOrder = order, Product = pan, Title = "Pan", Quantity = 1, Price = 40m });

            string host;
            Task<string> mail = MailSink(out host);
            MailXmlNode mailSettings = new MailXmlNode { AdminInfo = new RecipientInfoXmlNode(), SupportInfo = new RecipientInfoXmlNode(), ContactInfo = new RecipientInfoXmlNode() };
            typeof(BaseApplication).GetField("config", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, new ConfigurationContainer(null, null, new MailConfiguration(mailSettings), null, null, null));
            OrderItemsPage page = new OrderItemsPage();
            Request(string.Empty);
            try
            {
                GlobalSettingsCollection.Instance.AdminEmail.Value = "admin@shop.test";
                GlobalSettingsCollection.Instance.SmtpHost.Value = host;
                Global.EntityStorage.GetBean<PaymentOrder>().CurrentItem = Factory<PaymentOrder>.Current.GetByID(order.PaymentOrderID);
                new ResendLinksAction(page, page).DoAction();

                // The mail lists the digital item alone, under the whole order's summary.
                Assert.True(mail.Wait(30000));
                Assert.Contains("Cookbook", mail.Result);
                Assert.Contains("<td>£45.00</td>", mail.Result);
                Assert.Contains("<td>£4.50</td>", mail.Result);
                Assert.Contains("<strong>£40.50</strong>", mail.Result);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }
    }
}
