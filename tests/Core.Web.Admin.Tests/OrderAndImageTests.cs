/*
 * Drives admin actions and editors of the web project without a web server. The constructor builds
 * an HttpContext over SiteRequest, adds an in-process session, attaches AdminApplication with a
 * request action result, points the mail configuration at empty recipients and connects the shared
 * database, with HttpContext.Current set before Connect. Each test then places entities in
 * Global.EntityStorage beans, puts the controls an editor's markup would declare into its private
 * fields by reflection, and calls OnInit, Save, SaveEntity or DoAction directly. ItemsPage stands
 * in for the hosting page and keeps the address an action sends the browser to, which the tests
 * compare.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.SessionState;
using Core.DBO.Entity.Currencies;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Regions;
using Core.DBO.Static;
using Core.Tests.Shared;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.FileUpload;
using Core.Web.Objects.Actions.Orders;
using norteNia.BLL.Web;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Core;
using norteNia.Core.Ajax;
using norteNia.Core.Config;
using norteNia.Core.Config.Sections;
using norteNia.Core.Config.Xml;
using norteNia.Core.IoC;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using Xunit;

namespace Core.Web.Admin.Tests
{
    public class OrderAndImageTests : IClassFixture<ShopDatabase>
    {
        /// <summary>
        /// Every test's context gets this application: site 1, fixed application and raw URLs, and
        /// a dictionary autocomplete provider, while the tooltip and tree providers are null.
        /// </summary>
        private class AdminApplication : HttpApplication, NorteNiaHttpApplication
        {
            public SimpleActionResultSource SessionActionResult { get; set; }
            public SimpleActionResultSource RequestActionResult { get; set; }
            public string ApplicationPath { get { return "http://shop.test/"; } }
            public IToolTipProvider ToolTipProvider { get { return null; } }
            public string FullRawUrl { get { return "http://shop.test/admin/orders/1/items/list.aspx"; } }
            public IAutoCompleteProvider AutoCompleteProvider { get { return autoComplete; } }
            private readonly IAutoCompleteProvider autoComplete = new DictionaryAutoCompleteProvider();
            public ITreeServiceProvider TreeServiceProvider { get { return null; } }
            public int SiteID { get { return 1; } }
        }

        /// <summary>
        /// The page that holds the action: it only records where the action sends the browser.
        /// </summary>
        private class ItemsPage : norteNia.BLL.Web.BasePage, IManagementController
        {
            /// <summary>
            /// Stays null until one of the GoToPage overloads runs, so a null value means the code
            /// under test did not redirect; both overloads keep only the URL.
            /// </summary>
            public string WentTo;

            public void GoToPage(string url, IDictionary<string, string> redirectionParameters) { WentTo = url; }
            public void GoToPage(string url) { WentTo = url; }
            public IUrlContext UrlContext { get; set; }
            public IEntityUrlBuilder UrlBuilder { get; set; }
        }

        /// <summary>
        /// A request of the site whose files lie in the test's folder.
        /// </summary>
        private class SiteRequest : System.Web.Hosting.SimpleWorkerRequest
        {
            /// <summary>
            /// Virtual root "/", physical root the test's base directory, page "list.aspx", an
            /// empty query, and a StringWriter that takes the response output.
            /// </summary>
            public SiteRequest() : base("/", System.AppDomain.CurrentDomain.BaseDirectory, "list.aspx", string.Empty, new StringWriter()) { }

            /// <summary>
            /// Leading slashes are trimmed first because Path.Combine returns a rooted second path
            /// unchanged; "/UserFiles/Products" maps to the base directory plus
            /// "UserFiles/Products".
            /// </summary>
            public override string MapPath(string path) { return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, path.TrimStart('/')); }
        }

        /// <summary>
        /// Base64 text, decoded in the image test into the bytes of the file handed to the
        /// uploader.
        /// </summary>
        private const string OnePixelPng = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==";

        static OrderAndImageTests()
        {
            Global.RegisterTypes(IoC.Container);
        }

        public OrderAndImageTests(ShopDatabase database)
        {
            // Under Mono, once a request context exists the configuration system asks the web
            // host where the application lives.
            System.AppDomain.CurrentDomain.SetData(".appPath", System.AppDomain.CurrentDomain.BaseDirectory);
            System.AppDomain.CurrentDomain.SetData(".appVPath", "/");
            HttpContext context = new HttpContext(new SiteRequest());
            // Session id "admin", a 20-minute timeout, a new session, ids carried in the URI,
            // in-process mode and not read-only, so code that reads HttpContext.Current.Session
            // gets a working store.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("admin", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseUri, SessionStateMode.InProc, false));
            context.ApplicationInstance = new AdminApplication { RequestActionResult = new SimpleActionResultSource() };
            HttpContext.Current = context;
            database.Connect();

            MailXmlNode mail = new MailXmlNode { AdminInfo = new RecipientInfoXmlNode(), SupportInfo = new RecipientInfoXmlNode(), ContactInfo = new RecipientInfoXmlNode() };
            // The private static "config" field of BaseApplication is overwritten by reflection
            // with a container that has only a mail configuration, its other five slots null.
            // Being static, the value stays for every later test in the same process.
            typeof(BaseApplication).GetField("config", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, new ConfigurationContainer(null, null, new MailConfiguration(mail), null, null, null));
        }

        [Fact]
        public void ResendLinksMailsNewDownloadLinksForEachFileOfTheOrdersDigitalItems()
        {
            // One product with two files, ordered as a single digital item on a dispatched order,
            // gives the action two files to issue links for.
            Product book = new Product { Title = "Cookbook", Url = "cookbook", Reference = "EB-1", Price = 5m, Quantity = 1 };
            Assert.True(book.Save().IsSuccess);
            foreach (string file in new[] { "one.pdf", "two.epub" })
            {
                Assert.True(new ProductFile { ProductID = book.ProductID, FileName = file, Title = file }.Save().IsSuccess);
            }
            Town town = new Town { Name = "Croydon" };
            Assert.True(town.Save().IsSuccess);
            CustomerProfile customer = new CustomerProfile { FirstName = "Cora", LastName = "Buyer", Address = "10 Long Lane", Town = town };
            Assert.True(customer.Save().IsSuccess);
            PaymentOrder order = new PaymentOrder { CustomerProfile = customer, Email = "cora@shop.test", Total = 5m, GrandTotal = 5m,
                Currency = Factory<Currency>.Current.GetByID(1), IsDispatched = true };
            Assert.True(order.Save().IsSuccess);
            Assert.True(new PaymentOrderItem { PaymentOrder = order, Product = book, Quantity = 1, Price = 5m, IsDigital = true }.Save().IsSuccess);

            GlobalSettingsCollection.Instance.AdminEmail.Value = "admin@shop.test";
            Global.EntityStorage.GetBean<PaymentOrder>().CurrentItem = Factory<PaymentOrder>.Current.GetByID(order.PaymentOrderID);
            ItemsPage page = new ItemsPage();
            // The page is passed twice, as the page and as the IManagementController whose
            // GoToPage the action's redirect reaches.
            new ResendLinksAction(page, page).DoAction();

            // The mail is written with a fresh link for each of the two files, the resend is
            // noted on the order, and the page reloads to show the outcome.
            Assert.Equal(2, Factory<ProductFileDownloadToken>.Current.GetItems((ICriterion)null).Count);
            Assert.True(Core.DBO.Service.Orders.OrderNotificationService.Instance.IsNotificationSent(order.PaymentOrderID, OrderNotificationTypes.LinksResent));
            // RawUrl comes from SiteRequest, whose page is "list.aspx", so the reload sends the
            // browser back to the current request's address.
            Assert.Equal(HttpContext.Current.Request.RawUrl, page.WentTo);
        }

        [Fact]
        public void NewOrderItemWithoutAProductIsRefusedAndNotSaved()
        {
            // GetField returns null for a name the editor does not declare, and SetValue then
            // throws NullReferenceException, so these keys must match the editor's private field
            // names.
            OrderItemEditor editor = new OrderItemEditor();
            // The controls that the editor's markup holds, set up as the markup sets them.
            Core.Web.Objects.Controls.AutoCompleteTextBox products = new Core.Web.Objects.Controls.AutoCompleteTextBox { ServiceKey = "Products" };
            products.ExtendedTemplate.PropertyName = "Product";
            products.ExtendedTemplate.DisplayName = "Product";
            products.ExtendedTemplate.IsForSave = false;
            foreach (KeyValuePair<string, object> field in new Dictionary<string, object> { { "AvailableProducts", products },
                { "AvailableProductsFieldView", new Core.Web.Objects.Controls.FieldView() }, { "ProductLookup", new Core.Web.Admin.Controls.Lookup() },
                { "QuantityField", new Core.Web.Objects.Controls.TextBox() } })
            {
                typeof(OrderItemEditor).GetField(field.Key, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(editor, field.Value);
            }
            // The products box is also made a child of the editor, and the editor a child of a
            // page, so both have a parent chain during OnInit and Save.
            editor.Controls.Add(products);
            new ItemsPage().Controls.Add(editor);
            Global.EntityStorage.GetBean<PaymentOrderItem>().CurrentItem = new PaymentOrderItem();
            // Counted before Save, so the last assertion shows that no item was inserted.
            int items = Factory<PaymentOrderItem>.Current.GetItems((ICriterion)null).Count;

            // The new item's page starts, and Save is pressed with no product chosen.
            typeof(System.Web.UI.Control).GetMethod("OnInit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { System.EventArgs.Empty });
            editor.Save();

            Assert.Equal("Please enter a Product.", products.ErrorMessage);
            Assert.Null(editor.ActionResult);
            Assert.Equal(items, Factory<PaymentOrderItem>.Current.GetItems((ICriterion)null).Count);
        }

        [Fact]
        public void SaveOnANewPageOfTheEditorsTypeMovesToTheSavedRecordsEditAddress()
        {
            // The manufacturers' new page, its address parsed as the admin pages parse it.
            ItemsPage page = new ItemsPage { UrlBuilder = Global.AdminUrlFactory.CreateBuilder() };
            // The new-record URL for Manufacturer is built and then parsed back, so UrlContext
            // describes a new page of that type, as on the real admin page.
            page.UrlContext = Global.AdminUrlFactory.CreateParser().ParseClientEntityUrl(page.UrlBuilder.GetClientNewUrl(typeof(Manufacturer), null));
            ManufacturerEditor editor = new ManufacturerEditor();
            CountryEditor nested = new CountryEditor();
            page.Controls.Add(editor);
            page.Controls.Add(nested);
            Global.EntityStorage.GetBean<Manufacturer>().CurrentItem = new Manufacturer { Title = "Acme", Url = "acme" };
            Global.EntityStorage.GetBean<Country>().CurrentItem = new Country { Name = "Ruritania" };
            foreach (System.Web.UI.Control control in new System.Web.UI.Control[] { editor, nested })
            {
                typeof(System.Web.UI.Control).GetMethod("OnInit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { System.EventArgs.Empty });
            }

            // An editor of another type on the page saves and leaves the page where it is.
            nested.Save();
            Assert.NotNull(nested.Entity.CountryID);
            Assert.Null(page.WentTo);

            // The page's own editor saves and moves to the new record's edit address, so a second
            // Save updates that record instead of inserting another.
            editor.Save();
            // The expected address is built from the ID the save gave the manufacturer, using the
            // same builder the page holds.
            Assert.Equal(page.UrlBuilder.GetClientEditorUrl(typeof(Manufacturer), editor.Entity.ManufacturerID.Value, null), page.WentTo);
        }

        [Fact]
        public void ReplacedProductImageIsSavedWithTheNewlyUploadedFile()
        {
            ProductImage image = new ProductImage { Title = "Kettle", FileName = "noimage.png" };
            ProductImageEditor editor = new ProductImageEditor();
            // The controls that the editor's markup holds, joined as the page would join them.
            FileUpload uploader = new FileUpload();
            SwfFileUpload upload = new SwfFileUpload();
            // The FileUpload keeps its SwfFileUpload in a private Upload field, and the editor
            // keeps the uploader in ImageUploader; both are filled by reflection and also joined
            // as child controls below.
            typeof(FileUpload).GetField("Upload", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(uploader, upload);
            typeof(ProductImageEditor).GetField("ImageUploader", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(editor, uploader);
            uploader.ExtendedTemplate.PropertyName = "FileName";
            uploader.Controls.Add(upload);
            editor.Controls.Add(uploader);
            new System.Web.UI.Page().Controls.Add(editor);
            editor.Entity = image;
            editor.Commit = false;

            // The editor shows the image's present file; the administrator uploads another one.
            uploader.PropertyValue = image.FileName;
            // AddFile stores the stream in the uploader's collection under the name kettle.png
            // with the title kettle; the returned file's Path gives the stored name that the image
            // must end up with.
            norteNia.Integration.SwfUpload.Model.File uploaded = upload.FileCollection.AddFile(
                new MemoryStream(System.Convert.FromBase64String(OnePixelPng)), "kettle.png", "kettle", HttpContext.Current);
            editor.SaveEntity();

            // The image keeps the new file, and the new file is the one copied to the shop's sizes.
            Assert.Equal(Path.GetFileName(uploaded.Path), image.FileName);
            // The listing copy is looked up under the base directory, the same root that
            // SiteRequest.MapPath resolves against.
            Assert.True(File.Exists(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "UserFiles/Products/Listing", image.FileName)));
        }

        [Fact]
        public void UploaderScriptWithoutAHandlerLeavesOutTheHandlerEntries()
        {
            SwfFileUpload upload = new SwfFileUpload { ID = "Upload" };
            System.Web.UI.Page page = new System.Web.UI.Page();
            // SetContext is not public, so it is invoked by reflection to bind the page to
            // HttpContext.Current; the control added under it then has a request context when its
            // script is built.
            typeof(System.Web.UI.Page).GetMethod("SetContext", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(page, new object[] { HttpContext.Current });
            page.Controls.Add(upload);
            // BuildInitializationScript is not public, so it is taken by reflection once and
            // invoked both before and after HandlerInstance is set.
            MethodInfo build = typeof(SwfFileUpload).GetMethod("BuildInitializationScript", BindingFlags.Instance | BindingFlags.NonPublic);

            // With no client handler the uploader is made without handler entries, which it skips.
            string script = (string)build.Invoke(upload, null);
            Assert.DoesNotContain("_handler:", script);
            Assert.DoesNotContain("setUploader", script);

            // A given handler receives the events, and the uploader is handed to it.
            upload.HandlerInstance = "UploadHandler";
            script = (string)build.Invoke(upload, null);
            // With a handler named, each event entry binds the handler object as the callback's
            // target, and the uploader's client instance is passed to setUploader.
            Assert.Contains("file_queue_error_handler: Function.createDelegate(UploadHandler, UploadHandler.fileQueueError),", script);
            Assert.Contains("UploadHandler.setUploader(" + upload.ClientScriptInstance + ");", script);
        }
    }
}
