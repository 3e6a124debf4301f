/*
 * Runs the product export to Google Base against a local HTTP feed and checks what was stored. The
 * constructor connects the shared shop database and swaps in a configuration whose locale uses
 * GBP. It then picks a free loopback port, starts an HttpListener with a background thread, and
 * only then writes the feed address into the app settings, so the export reaches that listener.
 * Serve answers each request from an ItemStore over this instance's temp XML file, which the test
 * reads to count stored entries. Dispose closes the listener, which ends the serving thread, and
 * deletes the file.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;
using Core.DBO.Entity;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using Core.Tests.Shared;
using Core.Web.Objects;
using Google.GData.GoogleBase;
using GoogleBase.Stub;
using norteNia.Core.Config;
using norteNia.Core.Config.Sections;
using norteNia.Core.Config.Xml;
using norteNia.Core.IoC;
using norteNia.Core.Search;
using Unity;
using Xunit;

namespace Core.Web.Admin.Tests
{
    /// <summary>
    /// Stands for the site's search indexer, which saved products are handed to.
    /// </summary>
    public class IgnoringIndexer : ISeacrhIndexer<ISearchableItem>
    {
        /// <summary>
        /// Every member ignores its argument, so saving a product in these tests indexes nothing.
        /// </summary>
        public void AddItem(ISearchableItem item) { }
        public void AddItems(System.Collections.Generic.IEnumerable<ISearchableItem> items) { }
        public void RewriteItem(ISearchableItem item) { }
        public void RemoveItem(ISearchableItem item) { }
    }

    /// <summary>
    /// The Google Base export (GoogleExportAssistant through the GData stand-in) against the Google
    /// Base replacement, served on a free loopback port that the feed setting names.
    /// </summary>
    public class GoogleBaseTests : IClassFixture<ShopDatabase>, IDisposable
    {
        /// <summary>
        /// A fresh file for each test instance, so entries stored by one test never show in
        /// another; Dispose deletes it.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "googlebase-" + Guid.NewGuid().ToString("N") + ".xml");
        private readonly HttpListener listener = new HttpListener();

        /// <summary>
        /// Runs once, before the first instance; the indexer is registered after the site's
        /// registrations so that it is the one in force.
        /// </summary>
        static GoogleBaseTests()
        {
            // The site's registrations (currency provider, ...), with the indexer stood for.
            Global.RegisterTypes(IoC.Container);
            IoC.Container.RegisterInstance<ISeacrhIndexer<ISearchableItem>>(new IgnoringIndexer());
        }

        public GoogleBaseTests(ShopDatabase database)
        {
            // Gives System.Web an application folder and virtual root, which it otherwise gets
            // from a web host, so the request below can be built.
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://shop.test/", ""), new HttpResponse(TextWriter.Null));
            database.Connect();
            // The shop's currency, which the export writes prices in.
            LocaleConfiguration locale = new LocaleConfiguration(new LocaleXmlNode { timezone = new TimezoneXmlNode(), Currency = new CurrencyXmlNode { DefaultCurrencyCode = "GBP" } });
            // Replaces the private static current container, keeping the database section that is
            // read from the current container before it is replaced.
            typeof(ConfigurationContainer).GetField("current", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, new ConfigurationContainer(null, ConfigurationContainer.Current.Database, null, null, locale, null));

            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string feed = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/GoogleBase/";
            probe.Stop();
            listener.Prefixes.Add(feed);
            listener.Start();
            // A background thread does not keep the test process alive after the tests end.
            new Thread(Serve) { IsBackground = true }.Start();

            NameValueCollection settings = ConfigurationManager.AppSettings;
            // AppSettings is read-only; clearing its internal IsReadOnly flag lets the feed
            // address be written for the export to read.
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(settings, false, null);
            settings["GoogleBaseFeedUrl"] = feed + "items.ashx";
        }

        public void Dispose()
        {
            // Closing makes the blocked GetContext in Serve throw HttpListenerException, which
            // ends that thread.
            listener.Close();
            HttpContext.Current = null;
            File.Delete(file);
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                string answer;
                // A new ItemStore is made for every request over the same file, so stored entries
                // carry from one request to the next only through the file; its result becomes the
                // status code, and its answer text is written back as UTF-8.
                context.Response.StatusCode = (int)new ItemStore(file).Answer(context.Request.HttpMethod, context.Request.Url, body, out answer);
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private static Product NewProduct(string reference, string summary, decimal price)
        {
            // The title is the reference plus " bench", which the test reads back as "gb-1 bench".
            Product product = new Product { Title = reference + " bench", Url = reference, Reference = reference, Summary = summary, Price = price, Quantity = 2 };
            Assert.True(product.Save().IsSuccess);
            return product;
        }

        [Fact]
        public void ExportInsertsAProductUpdatesItsEntryAndReportsARefusedOne()
        {
            GBaseService service = new GBaseService("Core", "key");
            Product bench = NewProduct("gb-1", "A bench for two.", 120m);

            GoogleExportAssistant.Instance.InsertToGoogleBase(bench, service);
            string id = ProductService.Instance.GetByReference("gb-1").GoogleBaseID;
            // The insert saves on the product the id the feed returned, which is the feed address
            // with an id query.
            Assert.StartsWith(ConfigurationManager.AppSettings["GoogleBaseFeedUrl"] + "?id=", id);

            // Exporting it again after a price change replaces its entry.
            bench.Price = 99.5m;
            GoogleExportAssistant.Instance.UpdateGoogleBase(bench, service);
            // Reads the entry back from the listener through the same service.
            GBaseEntry stored = service.GetEntry(new Uri(id));
            Assert.Equal("gb-1 bench", stored.Title.Text);
            Assert.Contains("99.50", stored.GBaseAttributes.Price.Value);
            // The refilled entry keeps each attribute once (the image link's name has "_" for a space).
            Assert.Equal(stored.GBaseAttributes.Count(), stored.GBaseAttributes.Select(a => a.Name).Distinct().Count());
            // The file's root holds one element, so the update replaced the entry rather than
            // adding a second one.
            Assert.Single(XDocument.Load(file).Root.Elements());

            // A product without a description is refused with the service's reason, and keeps no id.
            Product bare = NewProduct("gb-2", "", 10m);
            InvalidOperationException refused = Assert.Throws<InvalidOperationException>(() => GoogleExportAssistant.Instance.InsertToGoogleBase(bare, service));
            Assert.Contains("Required field is missing: content", refused.Message);
            Assert.True(string.IsNullOrEmpty(ProductService.Instance.GetByReference("gb-2").GoogleBaseID));
        }
    }
}
