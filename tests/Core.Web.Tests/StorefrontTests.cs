using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Core.BLL.Searching.SearchResults;
using Core.DBO.Entity.AutoCompletionKeywords;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Products;
using Core.DBO.Static;
using Core.Tests.Shared;
using Core.Web.Constants;
using Core.Web.Controls.Common;
using Core.Web.Objects.EntityUrls;
using Core.Web.Objects.Modules;
using norteNia.BLL.Web;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Controls.Collections;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Queries.Orders;
using norteNia.ExtendedControls.Handlers;
using Xunit;

namespace Core.Web.Tests
{
    public class StorefrontTests : IClassFixture<ShopDatabase>
    {
        /// <summary>
        /// The site's start-up registrations; under Mono, configuration read while a request is
        /// current is looked up through the site's roots, which are set to the test folder.
        /// </summary>
        static StorefrontTests()
        {
            norteNia.Integration.Lucene.Utility.IndexPath.IndexDirectoryName = "index-" + Guid.NewGuid().ToString("N");
            Global.RegisterTypes(norteNia.Core.IoC.IoC.Container);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
        }

        private readonly ShopDatabase database;

        public StorefrontTests(ShopDatabase database)
        {
            this.database = database;
            database.Connect();
        }

        private static HttpContext Request(string url, string query, TextWriter output)
        {
            HttpContext context = new HttpContext(new HttpRequest("", url, query), new HttpResponse(output));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("session",
                new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies,
                SessionStateMode.InProc, false));
            HttpContext.Current = context;
            return context;
        }

        [Fact]
        public void SearchBoxRequestIsAnsweredWithTheEnabledKeywordsThatLeadToAnItem()
        {
            Product kettle = new Product { Title = "Kettle", Url = "kettle-kw", Reference = "kettle-kw", Price = 1m, Quantity = 1 };
            Assert.True(kettle.Save().IsSuccess);
            AutoCompletionKeyword keyword = new AutoCompletionKeyword { Text = "kettle", Enabled = true };
            Assert.True(keyword.Save().IsSuccess);
            Assert.True(new AutoCompletedProduct { AutoCompletionKeyword = keyword, Product = kettle }.Save().IsSuccess);
            // A keyword bound to nothing, or switched off, is not offered.
            Assert.True(new AutoCompletionKeyword { Text = "kestrel", Enabled = true }.Save().IsSuccess);
            AutoCompletionKeyword off = new AutoCompletionKeyword { Text = "kelp", Enabled = false };
            Assert.True(off.Save().IsSuccess);
            Assert.True(new AutoCompletedProduct { AutoCompletionKeyword = off, Product = kettle }.Save().IsSuccess);

            // The box's request: its handler address with its service key, and what was typed.
            StringWriter output = new StringWriter();
            HttpContext context = Request("http://shop.test/" + Config<JSConstants>.Current.SearchAutoCompleteHandlerUrl,
                "service=" + Config<JSConstants>.Current.SearchAutoCompleteServiceKey + "&q=ke", output);
            try
            {
                // Within a request the connection belongs to the request.
                database.Connect();
                // As the runtime starts each instance of the application, with the box's service.
                context.ApplicationInstance = new Global();
                context.ApplicationInstance.Init();
                new AutoCompleteHandler().ProcessRequest(context);
                context.Response.Flush();
                Assert.Equal("kettle" + Environment.NewLine, output.ToString());
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        /// <summary>
        /// A listing that, like the site's, hands itself to its sort changer and then sets the
        /// variants, all in its own OnInit.
        /// </summary>
        private class Listing : Control, ISortableControl
        {
            public readonly SortChanger Changer = new SortChanger { ID = "Sort" };
            public IOrderExpression Order { get; set; }
            public IOrderExpression OrderOnLoad;

            public Listing() { Controls.Add(Changer); }

            public void UpdateOrder() { }

            protected override void OnInit(EventArgs e)
            {
                base.OnInit(e);
                Changer.SortableControl = this;
                Changer.SortingVariants["by price asc"] = norteNia.DAL.Queries.Orders.Order.Asc("Price");
                Changer.SortingVariants["by price desc"] = norteNia.DAL.Queries.Orders.Order.Desc("Price");
                Changer.DefaultSorting = "by price desc";
            }

            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);
                OrderOnLoad = Order;
            }
        }

        private class ListingPage : Page
        {
            public readonly Listing Listing = new Listing();

            protected override void FrameworkInitialize()
            {
                base.FrameworkInitialize();
                HtmlForm form = new HtmlForm { ID = "form" };
                Controls.Add(form);
                form.Controls.Add(Listing);
            }
        }

        [Fact]
        public void SortChangerOrdersTheListingByTheDefaultChoiceOnFirstLoad()
        {
            ListingPage page = new ListingPage();
            HttpContext context = Request("http://shop.test/CategoryPage.aspx", "", new StringWriter());
            try
            {
                ((IHttpHandler)page).ProcessRequest(context);
            }
            finally
            {
                HttpContext.Current = null;
            }

            // The listing loads its items already in the list's choice, which the list shows.
            Assert.Same(page.Listing.Changer.SortingVariants["by price desc"], page.Listing.OrderOnLoad);
            Assert.Equal("by price desc", page.Listing.Changer.SelectedValue);
        }

        [Fact]
        public void ErrorModuleLetsAPageInAnyLetterCaseThroughAndAnswersItsWrappedNotFoundWithTheNotFoundPage()
        {
            // The page's file, addressed in lower case as the return address after a log-in is.
            string page = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProductPage.aspx");
            File.WriteAllText(page, "");
            HttpContext context = new HttpContext(new SimpleWorkerRequest("productpage.aspx", "productUrl=none", new StringWriter()));
            HttpContext.Current = context;
            HttpApplication application = new HttpApplication();
            typeof(HttpApplication).GetField("context", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(application, context);
            ((IHttpModule)new ErrorModule()).Init(application);
            // The request is available to the application's events once the runtime has started it.
            object factory = typeof(HttpApplication).Assembly.GetType("System.Web.HttpApplicationFactory")
                .GetField("theFactory", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            factory.GetType().GetField("app_start_needed", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(factory, false);
            try
            {
                // The page is there under another letter case, so the request goes on to it.
                typeof(ErrorModule).GetMethod("Application_PostResolveRequestCache", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { application, EventArgs.Empty });
                Assert.Equal(200, context.Response.StatusCode);
                Assert.Equal("/productpage.aspx", context.Request.FilePath);
                // Under Mono a page's own 404 reaches the Error event wrapped, as a 500.
                typeof(HttpApplication).GetMethod("ProcessError", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(application, new object[] { new HttpUnhandledException("", new HttpException(404, "Product can not be found.")) });
            }
            finally
            {
                HttpContext.Current = null;
                File.Delete(page);
            }

            // The not-found answer (the page itself cannot be compiled outside the site); any other
            // error is transferred to the error page with the status left as it is.
            Assert.Equal(404, context.Response.StatusCode);
        }

        private class SearchListing : Core.Web.Controls.SearchResult.SearchResultListing
        {
            public List<SearchResult> ProductsOnPage(int page)
            {
                EntitySearchType = EntityType.Product;
                CurrentPage = page;
                return GetCurrentDataSource();
            }
        }

        [Fact]
        public void SearchResultPageAfterTheLastShowsNoResults()
        {
            SearchListing listing = new SearchListing { PageSize = 2, ProductDocuments = new List<SearchResult> { new SearchResult(), new SearchResult(), new SearchResult() } };

            Assert.Single(listing.ProductsOnPage(1));
            // A link to page 3 kept from a search that found more, as a bookmark or the back button gives.
            Assert.Empty(listing.ProductsOnPage(2));
        }

        [Fact]
        public void OneParserReadsTheAddressesOfRequestsThatComeAtOnce()
        {
            IEntityUrlParser parser = new AspxEntityUrlParser();
            parser.ParseClientEntityUrl("http://shop.test/admin/orders/5/edit.aspx");
            int wrong = 0;
            Thread[] requests = new Thread[4];
            for (int i = 0; i < requests.Length; i++)
            {
                requests[i] = new Thread(() =>
                {
                    for (int n = 0; n < 5000; n++)
                    {
                        try
                        {
                            IUrlContext order = parser.ParseClientEntityUrl("http://shop.test/admin/orders/5/edit.aspx");
                            IUrlContext item = parser.ParseClientEntityUrl("http://shop.test/admin/orders/42/items/7/edit.aspx");
                            if (order.EntityID != 5 || order.EntityType != typeof(PaymentOrder) || item.EntityID != 7 || item.EntityType != typeof(PaymentOrderItem))
                                Interlocked.Increment(ref wrong);
                        }
                        catch (Exception)
                        {
                            Interlocked.Increment(ref wrong);
                        }
                    }
                });
                requests[i].Start();
            }
            foreach (Thread request in requests)
                request.Join();

            Assert.Equal(0, wrong);
        }
    }
}
