/*
 * Runs administration jobs end to end through the /Admin pages, editors, grids, actions and
 * handlers, against the shared shop database that the ShopJobTests base sets up. Tests build the
 * control or page in code, hand it the controls its markup would hold by field name through Set,
 * call by name through Invoke the handlers a postback would run, and then check the outcome
 * through the factories and services rather than the controls. Exports take two steps: an action
 * runs over a listing first, and then Export calls the matching handler and reads back the single
 * file left in App_Data/Export.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Core.DBO.Entity.AutoCompletionKeywords;
using Core.DBO.Entity.Content;
using Core.DBO.Entity.Currencies;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Delivery;
using Core.DBO.Entity.Discount;
using Core.DBO.Entity.GiftVouchers;
using Core.DBO.Entity.Media;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Regions;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.SiteOptions;
using Core.DBO.Service.AutoCompletionKeywords;
using Core.DBO.Service.Currencies;
using Core.DBO.Service.Products;
using Core.DBO.Service.Regions;
using Core.DBO.Static;
using Core.Tests.Shared;
using Core.Web.Admin.Controls.Binding.AutoCompletionKeywords;
using Core.Web.Admin.Controls.Binding.Products;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.Grids;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Admin.Controls.Trees;
using Core.Web.Admin.Controls.XMLSiteMap;
using Core.Web.Admin.PageElements;
using Core.Web.Objects.Actions.Products;
using Core.Web.Objects.Controls.MediaLibraryExplorer;
using Core.Web.Objects.Controls.Settings;
using Core.Web.Objects.Currencies;
using Core.Web.Objects.Handlers;
using norteNia.BLL.Controls;
using norteNia.BLL.Security;
using norteNia.BLL.Security.Static;
using norteNia.BLL.Web;
using norteNia.Controls.Collections;
using norteNia.Core.Ajax;
using norteNia.Core.EventArguments;
using norteNia.Core.Security;
using norteNia.DAL.BusinessObjects;
using norteNia.Integration.SwfUpload.Web;
using norteNia.DAL.Queries.Expressions;
using Xunit;
using Currency = Core.DBO.Entity.Currencies.Currency;
using DropDownList = Core.Web.Objects.Controls.DropDownList;
using FileCollection = norteNia.Integration.SwfUpload.Model.FileCollection;
using TextBox = Core.Web.Objects.Controls.TextBox;
using Unit = Core.DBO.Entity.Units.Unit;

namespace Core.Web.Tests
{
    /// <summary>
    /// The administration's jobs through the pages, editors, actions and handlers of /Admin.
    /// </summary>
    public class AdminJobTests : ShopJobTests
    {
        public AdminJobTests(ShopDatabase database) : base(database)
        {
        }

        /// <summary>The file an export handler of the admin gives the logged-in administrator.</summary>
        private string Export(IHttpHandler handler)
        {
            // The export folder is emptied first so that Single sees only the file this handler
            // writes; Single throws if the handler leaves no file or more than one.
            string exports = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "Export");
            if (Directory.Exists(exports))
                Directory.Delete(exports, true);
            // The handler runs with an empty query string as the current user, cast with as, so
            // any user that is not an Account arrives as null.
            Call(handler, "", SecurityController.CurrentUser as Account);
            return File.ReadAllText(Directory.GetFiles(exports).Single());
        }

        [Fact]
        public void AdministratorLogsInToTheBackOfficeThatCustomersMayNotEnter()
        {
            NewAdministrator("boss");
            Customer customer = NewCustomer("nosy");
            Admin.Login page = new Admin.Login();
            HttpContext context = Request("Admin/Login.aspx", "", null);
            Attach(page, context);
            norteNia.Controls.Inputs.TextBox login = new norteNia.Controls.Inputs.TextBox { Text = "boss" };
            norteNia.Controls.Inputs.TextBox password = new norteNia.Controls.Inputs.TextBox { Text = "secret2" };
            // The login markup's controls are set by field name; only the two text boxes carry
            // values.
            Set(page, "LoginBox", login);
            Set(page, "PasswordBox", password);
            Set(page, "CredentialsValidator", new norteNia.Controls.Inputs.CustomValidator());
            Set(page, "RememberMe", new HtmlInputCheckBox());

            // The form's credentials check: a wrong password is refused with the page's message.
            ServerValidateEventArgs check = new ServerValidateEventArgs("", true);
            // The first password typed does not match the administrator's, so the check fails and
            // the login box is also marked invalid.
            Invoke(page, "ValidateUser", null, check);
            Assert.False(check.IsValid);
            Assert.False(login.IsValid);
            password.Text = "secret1";
            // A fresh ServerValidateEventArgs is used because the previous one already holds
            // IsValid false.
            Invoke(page, "ValidateUser", null, check = new ServerValidateEventArgs("", true));
            Assert.True(check.IsValid);

            // Logged in, the administrator goes to the dashboard and later requests of the admin
            // area are his.
            Invoke(page, "Login");
            Assert.Equal(Objects.Utility.UrlBuilder.AdminDefaulPage, context.Response.RedirectLocation);
            HttpCookie cookie = context.Response.Cookies[System.Web.Security.FormsAuthentication.FormsCookieName + "BackOffice"];
            HttpContext next = Request("Admin/Default.aspx", "", null);
            next.Request.Cookies.Add(cookie);
            SecurityController.AuthenticateRequest(next, "BackOffice");
            ISystemUser user = SecurityController.CurrentUser;
            Assert.Equal("boss", user.Login);
            // The dashboard module gives the administrator's account type Full and the customer's
            // account type Denied.
            Assert.Equal(PermissionTypes.Full, SecurityController.GetPermissionsForPage(user.AccountID, user.AccountTypeID, (int)Modules.BackOfficeDefault));
            Assert.Equal(PermissionTypes.Denied, SecurityController.GetPermissionsForPage(customer.Account.AccountID, customer.Account.AccountTypeID, (int)Modules.BackOfficeDefault));
        }

        [Fact]
        public void ProductEditorAndListEditDuplicateAndExportTheProducts()
        {
            NewAdministrator("clerk");
            Product kettle = NewProduct("list-kettle", 10m);
            Product toaster = NewProduct("list-toaster", 20m);
            StockPeriod weeks = new StockPeriod { Name = "2 weeks" };
            Assert.True(weeks.Save().IsSuccess);
            // The stock period is set only on the in-memory kettle that the editor is given.
            kettle.StockPeriod = weeks;

            // Back in stock, the product keeps no stock period.
            Edit<ProductEditor, Product>(kettle, "Title", "Title", "Steel kettle", "OutOfStock", "OutOfStock", false);
            Product edited = ProductService.Instance.GetByID(kettle.ProductID);
            Assert.Equal("Steel kettle", edited.Title);
            Assert.Null(edited.StockPeriod);
            ProductListing listing = new ProductListing { Grid = new GridView<Product> { DataSource = new FactoryDataSource<Product>() } };
            listing.AddItem(kettle);
            listing.AddItem(toaster);
            // Only the kettle is selected, so the duplicate action has one product to copy.
            listing.SelectedItems.Add(kettle.ProductID.Value, kettle);

            new DuplicateProductsAction(listing).DoAction();
            // Two URLs that start with list-kettle mean the original plus exactly one copy.
            Assert.Equal(2, ProductService.Instance.GetCount(Expression.Like("Url", "list-kettle%")));

            // The Google XML export of the list gives the selected products only.
            listing.SelectedItems.Add(kettle.ProductID.Value, kettle);
            // The request carries the clerk's account, which Export then hands to the handler as
            // the current user.
            Request("Admin/Products/list.aspx", "", Factory<Account>.Current.GetUniqueResult(Expression.Equal("Login", "clerk")));
            new GoogleXmlExportAction(listing, new norteNia.BLL.Ajax.UpdatePanel()).DoAction();
            // The action has run over the listing first; the handler then writes the file that
            // Export reads back.
            string export = Export(new GoogleBaseXmlExportHandler());
            Assert.Contains("list-kettle", export);
            Assert.DoesNotContain("list-toaster", export);
        }

        [Fact]
        public void CreatingAProductStaysRefusedByTheLicenceLimit()
        {
            // The action is disabled both before and after a product exists in the database, so
            // creating a product is refused either way.
            Assert.False(new NewProductAction(null).Enabled);
            NewProduct("limited", 1m);
            Assert.False(new NewProductAction(null).Enabled);
        }

        [Fact]
        public void ManufacturerAndSupplierEditorsSaveTheTypedDetails()
        {
            // UrlField is the box that edits Url; the other boxes share their property's name.
            ManufacturerEditor manufacturer = Edit<ManufacturerEditor, Manufacturer>(new Manufacturer(),
                "Title", "Title", "Acme", "UrlField", "Url", "acme", "Email", "Email", "sales@acme.test");
            SupplierEditor supplier = Edit<SupplierEditor, Supplier>(new Supplier(),
                "Title", "Title", "Wholesale", "UrlField", "Url", "wholesale", "ContactName", "ContactName", "Bob");

            Assert.Equal(norteNia.Core.ActionResults.Success, manufacturer.ActionResult.Result);
            Assert.Equal("sales@acme.test", Factory<Manufacturer>.Current.GetUniqueResult(Expression.Equal("Url", "acme")).Email);
            Assert.Equal(norteNia.Core.ActionResults.Success, supplier.ActionResult.Result);
            Assert.Equal("Bob", Factory<Supplier>.Current.GetUniqueResult(Expression.Equal("Url", "wholesale")).ContactName);
        }

        [Fact]
        public void UnitGridKeepsEachUnitUnderItsType()
        {
            // The two grids differ only in UnitType, and each new unit goes through
            // SetExtendedValues of its own grid before it is saved.
            UnitGridView weights = new UnitGridView { UnitType = UnitTypes.Weight };
            UnitGridView volumes = new UnitGridView { UnitType = UnitTypes.Volume };
            Unit kilogram = new Unit { Name = "kg" };
            weights.SetExtendedValues(kilogram);
            Assert.True(kilogram.Save().IsSuccess);
            Unit litre = new Unit { Name = "l" };
            volumes.SetExtendedValues(litre);
            Assert.True(litre.Save().IsSuccess);

            // DefaultCondition is read after the data-retrieving handler has run, as on a request
            // for the grid's rows, and it matches the kilogram but not the litre saved under the
            // volume grid.
            Invoke(weights, "DataRetrivingHandler", null, EventArgs.Empty);
            Assert.Equal(new[] { "kg" }, Factory<Unit>.Current.GetItems(weights.DefaultCondition).Select(u => u.Name));
        }

        [Fact]
        public void CancellingAnOrderInTheEditorGivesTheStockBackAndTellsTheCustomer()
        {
            Customer customer = NewCustomer("canceller");
            Product kettle = NewProduct("cancel-kettle", 10m);
            // A total of 30 less a voucher of 5 gives the grand total of 25; the single item is
            // three kettles at 10.
            PaymentOrder order = new PaymentOrder
            {
                CustomerProfile = customer.CustomerProfile, Email = "canceller@shop.test", Currency = customer.CustomerProfile.Currency, Total = 30m, GiftVouchersAmount = 5m, GrandTotal = 25m, PostedDate = DateTime.Now,
                PaymentType = PaymentTypeCollection.Instance[(int)PaymentTypes.Invoice],
                PaymentOrderStatus = PaymentOrderStatusCollection.Instance[(int)PaymentOrderStatuses.Pending]
            };
            Assert.True(order.Save().IsSuccess);
            Assert.True(new PaymentOrderItem { PaymentOrder = order, Product = kettle, Quantity = 3, Price = 10m }.Save().IsSuccess);

            OrderEditor editor = new OrderEditor { Entity = order };
            Set(editor, "StatusField", new DropDownList());
            Admin.Login page = new Admin.Login();
            // The editor gets a page attached to an order edit request, and the cancel redirect is
            // read from that page's Response.
            Attach(page, Request("Admin/Orders/1/edit.aspx", "", null));
            editor.Page = page;
            // The saving handler runs while the order is still Pending; only then is the status
            // set to Canceled and the order saved, with the save-complete handler last, matching
            // the before and after of the two event names.
            Invoke(editor, "OrderEditor_EntitySaving", editor, new EventArgs<PaymentOrder>(order));
            order.PaymentOrderStatus = PaymentOrderStatusCollection.Instance[(int)PaymentOrderStatuses.Canceled];
            Assert.True(editor.SaveEntity().IsSuccess);
            Invoke(editor, "OrderEditor_EntitySaveComplete", editor, new EventArgs<PaymentOrder>(order));

            // The grand total stays at 25, the kettle's stock ends at 8 with the three units back,
            // one mail goes to the order's address under the customer's name, and the browser is
            // sent to the order's view page.
            Assert.Equal(25m, order.GrandTotal);
            Assert.Equal(8, ProductService.Instance.GetByID(kettle.ProductID).Quantity);
            Assert.Contains("To: \"Ann canceller\" <canceller@shop.test>", Assert.Single(mail.Mails));
            Assert.EndsWith("/view.aspx", page.Response.RedirectLocation);
        }

        [Fact]
        public void DiscountCodeEditorKeepsPercentagesUpToAHundred()
        {
            // The amount 120 is typed and saved before any validation, so the stored amount stays
            // 120 whichever type is chosen afterwards.
            DiscountCodeEditor editor = Edit<DiscountCodeEditor, DiscountCode>(new DiscountCode { SiteID = 1 },
                "Code", "Code", "HALF", "Amount", "Amount", "120");
            DropDownList type = new DropDownList();
            type.Items.Add(new ListItem("Absolute", "1"));
            type.Items.Add(new ListItem("Percent", "2"));
            Set(editor, "DiscountType", type);

            // The same args object is reused: after the percent type sets it to false, the
            // absolute type must set IsValid back to true itself.
            ServerValidateEventArgs check = new ServerValidateEventArgs("", true);
            type.SelectedValue = "2";
            Invoke(editor, "AmountServerValidate", null, check);
            Assert.False(check.IsValid);
            type.SelectedValue = "1";
            Invoke(editor, "AmountServerValidate", null, check);
            Assert.True(check.IsValid);
            Assert.Equal(120m, Factory<DiscountCode>.Current.GetUniqueResult(Expression.Equal("Code", "HALF")).Amount);
        }

        [Fact]
        public void GiftVoucherEditorMakesTheVoucherAProductAlwaysInStock()
        {
            // The voucher's title, URL, reference and price are edited through its Product, and
            // its Enabled box is ticked; the product is then found by its URL.
            GiftVoucherEditor editor = Edit<GiftVoucherEditor, GiftVoucher>(new GiftVoucher { Product = new Product() },
                "Title", "Product.Title", "Gift card", "UrlField", "Product.Url", "gift-card", "Reference", "Product.Reference", "GC-1",
                "Price", "Product.Price", "25", "EnabledField", "Enabled", true);

            Assert.Equal(norteNia.Core.ActionResults.Success, editor.ActionResult.Result);
            Product card = ProductService.Instance.GetByUrl("gift-card");
            Assert.True(card.IsGiftVoucher);
            Assert.True(card.ConstantStockLevel);
            Assert.Equal(1, card.Quantity);
            Assert.True(ProductService.Instance.IsProductLive(card.ProductID, null));
        }

        [Fact]
        public void DeliveryChargeEditorRefusesIntervalsThatCrossAnotherOfTheMethod()
        {
            // An existing charge of delivery method 1 covers prices from 0 to 50.
            Assert.True(new DeliveryCharge { DeliveryMethod = new DeliveryMethod { DeliveryMethodID = 1 }, Price = 5m, IntervalStartPrice = 0m, IntervalEndPrice = 50m, SiteID = 1 }.Save().IsSuccess);
            DeliveryChargeEditor editor = new DeliveryChargeEditor { Entity = new DeliveryCharge() };
            DropDownList method = new DropDownList();
            method.Items.Add(new ListItem("Courier", "1"));
            method.Items.Add(new ListItem("Mail", "2"));
            TextBox start = new TextBox { Text = "40" };
            Set(editor, "DeliveryMethod", method);
            Set(editor, "IntervalStartPrice", start);
            Set(editor, "IntervalEndPrice", new TextBox());

            // A start of 40 on method 1 falls inside 0 to 50 and is refused; on method 2, which
            // has no charges, it passes; a start of 60 on method 1 lies beyond 50 and passes. The
            // args object is reused, so each call sets IsValid either way.
            ServerValidateEventArgs check = new ServerValidateEventArgs("", true);
            method.SelectedValue = "1";
            editor.IntervalCrossValidation(null, check);
            Assert.False(check.IsValid);
            method.SelectedValue = "2";
            editor.IntervalCrossValidation(null, check);
            Assert.True(check.IsValid);
            start.Text = "60";
            method.SelectedValue = "1";
            editor.IntervalCrossValidation(null, check);
            Assert.True(check.IsValid);

            // An empty end is open-ended.
            Invoke(editor, "SetExtendedValues");
            // The end box was left empty, so the saved end is DeliveryCharge.MaxIntervalEnd.
            Assert.Equal(DeliveryCharge.MaxIntervalEnd, editor.Entity.IntervalEndPrice);
        }

        [Fact]
        public void CurrencyEditorSavesTheSpacingAndTheRatesAreUpdatedFromTheProvider()
        {
            // InsertSpaceCheckBox has no property path; ticking it gives the currency one space,
            // stored as SpacesNumber.
            Edit<CurrencyEditor, Currency>(new Currency(), "CodeTextBox", "CurrencyCode", "CHF", "NameTextBox", "Name", "Swiss franc",
                "CurrensySymbolTextBox", "CurrencySymbol", "Fr", "InsertSpaceCheckBox", null, true);
            Currency franc = CurrencyService.Instance.GetCurrency("CHF");
            Assert.Equal(1, franc.SpacesNumber);

            Currency pound = CurrencyService.Instance.GetCurrency("GBP");
            // A pound-to-franc rate of 1 with update type 1 exists first; UpdateRates with
            // FixedRates replaces it with 1.1.
            Assert.True(new CurrencyRate { SourceCurrency = pound, DestinationCurrency = franc, ExchangeRate = 1m, LastUpdateTime = DateTime.Now, RateUpdateType = new RateUpdateType { RateUpdateTypeID = 1 } }.Save().IsSuccess);
            Assert.True(new CurrencyRatesManager(new FixedRates()).UpdateRates(franc).IsSuccess);
            Assert.Equal(1.1m, CurrencyRateService.Instance.GetRate(pound, franc).ExchangeRate);

            // The pound's From Rates grid (CurrencyRateListing) edits the rate in its row; the rate keeps its update type.
            CurrencyRateGridView grid = new CurrencyRateGridView { DataSource = new FactoryDataSource<CurrencyRate>(), Page = new System.Web.UI.Page(), ParentCurrencyIsSource = true,
                Columns = new List<norteNia.Controls.Collections.GridColumns.GridColumn> { new norteNia.Controls.Collections.GridColumns.GridColumn { PropertyName = "RateUpdateType.Name" } },
                InputRow = new List<norteNia.Controls.Collections.InputColumns.InputColumn> { new Objects.Controls.InputColumns.TextBoxColumn { PropertyName = "ExchangeRate" } } };
            // RetrieveData loads the rows before this rate's row is switched to Modify, which
            // gives the row input controls that InputRowMap finds by the rate's ID.
            grid.RetrieveData();
            int? id = CurrencyRateService.Instance.GetRate(pound, franc).CurrencyRateID;
            grid.SetRowMode(id, GridRowMode.Modify);
            TextBox rate = (TextBox)grid.InputRowMap["ExchangeRate"].GetControl(id);
            // The text box's template is told which property it edits before the typed 1.2 is
            // saved with Save(id).
            rate.Template.PropertyName = "ExchangeRate";
            rate.Text = "1.2";
            Assert.True(grid.Save(id).IsSuccess);
            Assert.Equal(1.2m, CurrencyRateService.Instance.GetRate(pound, franc).ExchangeRate);
        }

        /// <summary>The exchange rates service answering 1.1 for every pair.</summary>
        private class FixedRates : ICurrencyRatesProvider
        {
            public decimal GetExchangeRate(string sourceCurrencyCode, string destinationCurrencyCode) { return 1.1m; }
        }

        [Fact]
        public void ReviewEditorWritesTheAdministratorsReviewAsHtml()
        {
            Administrator boss = NewAdministrator("reviewing");
            Product kettle = NewProduct("admin-review-kettle", 10m);
            // The request carries the administrator's account, and the saved review is tied to
            // that administrator and that account.
            Request("Admin/Reviews/new.aspx", "", boss.Account);
            ReviewEditor editor = Edit<ReviewEditor, Review>(new Review { Product = kettle }, "Text", "Text", "Good\nkettle");

            Review review = Factory<Review>.Current.GetUniqueResult(Expression.Equal("Product.ProductID", kettle.ProductID));
            Assert.Equal(boss.AdministratorID, review.Administrator.AdministratorID);
            Assert.Equal(boss.Account.AccountID, review.AccountID);
            // The newline typed in the box is stored as an HTML line break.
            Assert.Equal("Good<br />kettle", review.Text);
        }

        [Fact]
        public void AdvertisementSourceEditorStartsANewSourceAtNoRegistrations()
        {
            // The new source starts with a Count of 4, and the save stores 0.
            AdvertisementSourceEditor editor = new AdvertisementSourceEditor { Entity = new AdvertisementSource { Count = 4 }, ClientScriptManager = new norteNia.BLL.Ajax.UpdatePanel() };
            TextBox title = new TextBox { Text = "Radio" };
            title.Template.PropertyName = "Title";
            editor.Controls.Add(title);
            // The box is both a child of the editor and its Title field, and its template names
            // the Title property that it writes.
            Set(editor, "Title", title);
            editor.Save();

            Assert.Equal(0, Assert.Single(Factory<AdvertisementSource>.Current.GetItems(Expression.Equal("Title", "Radio"))).Count);
        }

        [Fact]
        public void AdvertisementSourceEditorRenamingASourceLeavesADeletedOneOfThatTitleDeleted()
        {
            AdvertisementSource poster = new AdvertisementSource { Title = "Poster", IsDeleted = true, SiteID = 1 };
            AdvertisementSource tv = new AdvertisementSource { Title = "TV", SiteID = 1 };
            // Because of &&, TV is saved only if the deleted Poster source saved first.
            Assert.True(poster.Save().IsSuccess && tv.Save().IsSuccess);
            AdvertisementSourceEditor editor = new AdvertisementSourceEditor { Entity = tv, ClientScriptManager = new norteNia.BLL.Ajax.UpdatePanel() };
            TextBox title = new TextBox { Text = "Poster" };
            title.Template.PropertyName = "Title";
            editor.Controls.Add(title);
            Set(editor, "Title", title);
            editor.Save();

            // After TV is renamed to Poster, the older deleted Poster record is still deleted.
            Assert.True(Factory<AdvertisementSource>.Current.GetUniqueResult(Expression.Equal("AdvertisementSourceID", poster.AdvertisementSourceID)).IsDeleted);
        }

        [Fact]
        public void ProfileEditorKeepsThePasswordWhenItsBoxesAreLeftEmpty()
        {
            Administrator boss = NewAdministrator("profiled");
            Request("Admin/profile.aspx", "", boss.Account);
            ProfileEditor editor = new ProfileEditor { Entity = boss };
            // Both password boxes are empty children of the editor and fill its Password and
            // Confirmation fields.
            foreach (string box in new[] { "Password", "Confirmation" })
            {
                TextBox empty = new TextBox { Text = "" };
                editor.Controls.Add(empty);
                Set(editor, box, empty);
            }
            // As the Save button does: the form is validated, then saved.
            editor.Validate();
            Assert.True(editor.SaveEntity().IsSuccess);

            // The login still validates with the password the administrator was created with, so
            // the empty boxes left the stored password as it was.
            Assert.Equal(AccountValidateResult.Success, Core.DBO.Service.Security.AdministratorService.ValidateAccount("profiled", "secret1"));
        }

        [Fact]
        public void ProductFileEditorAddsTheFileToTheProductOnThePage()
        {
            Product manual = NewProduct("file-kettle", 10m);
            // The product in the bean is the one the page is about, and the editor attaches the
            // new file to it.
            Global.EntityStorage.GetBean<Product>().CurrentItem = manual;
            Edit<ProductFileEditor, ProductFile>(new ProductFile { FileName = "manual.pdf" }, "TitleField", "Title", "Manual", "IsPreview", "IsPreview", true);

            ProductFile file = Assert.Single(ProductFileService.Instance.GetFiles(manual));
            Assert.Equal("Manual", file.Title);
            Assert.True(file.IsPreview);
        }

        [Fact]
        public void CustomerEditorGivesANewCustomerTheCustomerRoleAndTheListExportsIt()
        {
            NewAdministrator("exporter");
            Customer customer = new Customer { Account = new Account { Password = "secret1", SiteID = 1 }, CustomerProfile = new CustomerProfile() };
            // AdvertisementSource is given with no property and no value; login and email go to
            // the account, and the names go to the profile.
            CustomerEditor editor = Edit<CustomerEditor, Customer>(customer, "AdvertisementSource", null, null,
                "Login", "Account.Login", "carol", "Email", "Account.Email", "carol@shop.test",
                "FirstName", "CustomerProfile.FirstName", "Carol", "LastName", "CustomerProfile.LastName", "Jones");
            Assert.Equal(norteNia.Core.ActionResults.Success, editor.ActionResult.Result);
            // The new account's type has the Customer authority level, and the password set on the
            // account validates.
            Assert.Equal(AuthorityLevels.Customer, (AuthorityLevels)customer.Account.AccountType.AuthorityLevel.AuthorityLevelID);
            Assert.Equal(AccountValidateResult.Success, Core.DBO.Service.Customers.CustomerService.ValidateAccount("carol", "secret1"));

            CustomerListing listing = new CustomerListing { Grid = new GridView<Customer> { DataSource = new FactoryDataSource<Customer>() } };
            listing.AddItem(customer);
            listing.SelectedItems.Add(customer.CustomerID.Value, customer);
            Request("Admin/Customers/list.aspx", "", Factory<Account>.Current.GetUniqueResult(Expression.Equal("Login", "exporter")));
            new Objects.Actions.Customers.ExportCustomersAction(listing, new norteNia.BLL.Ajax.UpdatePanel()).DoAction();
            Assert.Contains("Jones", Export(new CustomerExportHandler()));
        }

        [Fact]
        public void AddressListDeletesADeliveryAddressOfACustomerWithNoDefaultOne()
        {
            Customer customer = new Customer { CustomerProfile = new CustomerProfile { FirstName = "Dora" } };
            Assert.True(customer.Save().IsSuccess);
            Address address = new Address("2 Mill Lane", null, "CT2 2BB", null);
            Assert.True(address.Save().IsSuccess);
            // Passing false binds the address without making it the default delivery address.
            AddressService.Instance.BindAddressToCustomer(address, customer, false);

            // The customer's delivery addresses page: "Use As Default" was left unticked.
            Global.EntityStorage.GetBean<Customer>().CurrentItem = customer;
            AddressGridView grid = new AddressGridView { DataSource = new FactoryDataSource<Address>() };
            grid.SelectedItems.Add(address.AddressID.Value, address);
            Assert.True(grid.DeleteSelectedItems().IsSuccess);
            Assert.Empty(AddressService.Instance.GetDeliveryAddresses(customer.CustomerID));
        }

        [Fact]
        public void RegionEditorsChainTownsToCountiesToCountriesForTheAddressLookups()
        {
            // Each editor's entity links to the one saved before it: the county to the country,
            // and the town to the county.
            CountryEditor country = Edit<CountryEditor, Country>(new Country(), "NameTextBox", "Name", "France", "CodeTextBox", "Code", "FR");
            CountyEditor county = Edit<CountyEditor, County>(new County { Country = country.Entity }, "Name", "Name", "Normandy");
            Edit<TownEditor, Town>(new Town { County = county.Entity, SiteID = 1 }, "Name", "Name", "Rouen");

            Town rouen = TownService.Instance.GetByName("Rouen");
            Assert.Equal("France", rouen.County.Country.Name);
            // The county is found by the prefix Norm through the autocomplete interface.
            Assert.Equal(new[] { "Normandy" }, ((IAutoCompleteService)CountyService.Instance).GetItems("Norm").Cast<County>().Select(c => c.Name));
        }

        [Fact]
        public void ChoosingACountyInTheTownEditorsLookUpDoesNotSaveTheTown()
        {
            // The list's choice runs the box's Enter handler, which the editor gives the boxes that
            // submit on Enter: the look-up's box is not one of them.
            Objects.Controls.AutoCompleteTextBox county = new Objects.Controls.AutoCompleteTextBox();
            // The county box sits in the look-up's input container; the Find button and the popup
            // are set by field name before OnInit runs.
            Admin.Controls.Lookup lookup = new Admin.Controls.Lookup { InputContainer = new PlaceHolder(), ClientScriptManager = new norteNia.BLL.Ajax.UpdatePanel() };
            lookup.InputContainer.Controls.Add(county);
            Set(lookup, "Find", new SpanButton());
            Set(lookup, "LookupPopup", new Admin.Controls.Popup.CustomPopup());
            Invoke(lookup, "OnInit", EventArgs.Empty);
            Assert.False(((norteNia.Controls.IAttributeCollection)county.Input).IsSubmitOnEnterKey);
        }

        [Fact]
        public void ContentPageEditorOffersAsParentsOnlyPagesOutsideTheEditedOne()
        {
            ContentPageEditor recipes = Edit<ContentPageEditor, ContentPage>(new ContentPage { SiteID = 1 }, "TitleField", "Title", "Recipes", "Header", "Header", "Recipes", "Url", "Url", "recipes");
            Assert.Equal(norteNia.Core.ActionResults.Success, recipes.ActionResult.Result);
            // Soups is a child of Recipes, so the list must leave out both the edited page and its
            // descendant.
            Assert.True(new ContentPage { Title = "Soups", Header = "Soups", Url = "soups", SiteID = 1, ParentContentPage = recipes.Entity }.Save().IsSuccess);

            Admin.Login page = new Admin.Login();
            Attach(page, Request("Admin/ContentPages/1/edit.aspx", "", null));
            ContentPageEditor editor = new ContentPageEditor { Entity = recipes.Entity, Page = page };
            // As the editor's OnInit sets the list up.
            ContentPageParentList parents = new ContentPageParentList { Page = page, TextField = "Header" };
            Set(editor, "ParentContentPage", parents);
            // InitializeParentList is invoked by name and DataBind then fills the list; Welcome is
            // a page already present that lies outside Recipes.
            Invoke(editor, "InitializeParentList");
            parents.DataBind();

            List<string> offered = parents.Items.Cast<ListItem>().Select(i => i.Text).ToList();
            Assert.Contains("Welcome", offered);
            Assert.DoesNotContain("Recipes", offered);
            Assert.DoesNotContain("Soups", offered);
        }

        [Fact]
        public void MediaLibraryTakesUploadsAndShowsCategoriesWithTheirSubcategoriesAndFiles()
        {
            MediaCategoryEditor photos = Edit<MediaCategoryEditor, MediaCategory>(new MediaCategory { SiteID = 1 }, "Title", "Title", "Photos");
            MediaCategoryEditor kettles = Edit<MediaCategoryEditor, MediaCategory>(new MediaCategory { SiteID = 1, Parent = photos.Entity }, "Title", "Title", "Kettles");
            MediaFileEditor file = Edit<MediaFileEditor, MediaFile>(new MediaFile { FileName = "kettle.jpg", SiteID = 1 }, "Title", "Title", "Steel kettle");
            // kettle.jpg is linked to Kettles; loose.jpg has no category, so it sits at the root
            // of the tree.
            Assert.True(new MediaFileMediaCategory { File = file.Entity, Category = kettles.Entity }.Save().IsSuccess);
            Assert.True(new MediaFile { Title = "Loose", FileName = "loose.jpg", SiteID = 1 }.Save().IsSuccess);

            // The upload box of the file editor: the file goes into the editor's collection of uploads.
            Administrator clerk = NewAdministrator("uploader");
            Request("Admin/MediaFiles/new.aspx", "", clerk.Account);
            // Uploads go into a collection kept in the session under MediaFile, and the form's
            // FileCollectionKey names that same key.
            FileCollection uploads = new FileCollection("~/UserFiles/Media/", "Thumbnails");
            HttpContext.Current.Session["MediaFile"] = uploads;
            // A multipart body with boundary b: a FileCollectionKey field, then pan.jpg whose
            // content is the four bytes JPEG.
            string form = "--b\r\nContent-Disposition: form-data; name=\"FileCollectionKey\"\r\n\r\nMediaFile\r\n"
                + "--b\r\nContent-Disposition: form-data; name=\"Filedata\"; filename=\"pan.jpg\"\r\nContent-Type: image/jpeg\r\n\r\nJPEG\r\n--b--\r\n";
            HttpContext upload = Request("UploadFiles.aspx", "", clerk.Account, "multipart/form-data; boundary=b", System.Text.Encoding.ASCII.GetBytes(form));
            new UploadHandler().ProcessRequest(upload);
            Assert.Equal("JPEG", File.ReadAllText(Assert.Single(uploads.Files).Path));
            // The title is the uploaded file name without its extension, so pan.jpg gives pan.
            Assert.Equal("pan", uploads.Files[0].Title);

            MediaLibraryTree tree = new MediaLibraryTree();
            tree.BuildTree();
            // The root holds one category node, Photos, and one file node, loose.jpg; Kettles is
            // the only child of Photos and holds kettle.jpg.
            MediaLibraryNode top = Assert.Single(tree.Root.Children, n => n.Category != null);
            Assert.Equal("Photos", top.Category.Title);
            MediaLibraryNode sub = Assert.Single(top.Children);
            Assert.Equal("Kettles", sub.Category.Title);
            Assert.Equal("kettle.jpg", Assert.Single(sub.Children).File.FileName);
            Assert.Equal("loose.jpg", Assert.Single(tree.Root.Children, n => n.File != null).File.FileName);
        }

        [Fact]
        public void KeywordEditorsBindTheKeywordToTheChosenProducts()
        {
            AutoCompletionKeywordEditor keyword = Edit<AutoCompletionKeywordEditor, AutoCompletionKeyword>(new AutoCompletionKeyword(), "Text", "Text", "boiler", "Enabled", "Enabled", true);
            Product kettle = NewProduct("keyword-kettle", 10m);
            Product toaster = NewProduct("keyword-toaster", 20m);

            AutoCompletedProductsEditor products = new AutoCompletedProductsEditor { ClientScriptManager = new norteNia.BLL.Ajax.UpdatePanel() };
            // The listing is added under the ID RelatableItems; only the kettle is selected, so
            // Save binds boiler to the kettle alone.
            ProductLookupListing relatable = new ProductLookupListing { ID = "RelatableItems", Grid = new GridView<Product> { DataSource = new FactoryDataSource<Product>() } };
            products.Controls.Add(relatable);
            relatable.AddItem(kettle);
            relatable.AddItem(toaster);
            relatable.SelectedItems.Add(kettle.ProductID.Value, kettle);
            products.Save();

            Assert.Equal(new[] { "keyword-kettle" }, AutoCompletionEntitiesService.Instance.GetProductsRelatedToAtLeastOneKeyword(new List<string> { "boiler" }).Select(p => p.Url));
        }

        [Fact]
        public void RelatedProductsViewerListsTheProductsRelatedToTheProduct()
        {
            Product kettle = NewProduct("related-kettle", 10m);
            Product toaster = NewProduct("related-toaster", 20m);
            Assert.True(new RelatedProduct { FirstProductID = kettle.ProductID, SecondProduct = toaster }.Save().IsSuccess);

            // The viewer as its markup builds it: the directive's key names and the label it lists in.
            string markup = File.ReadAllText(Path.Combine(Site, "Admin", "Controls", "Binding", "Products", "RelatedProductsViewer.ascx"));
            RelatedProductsViewer viewer = new RelatedProductsViewer();
            // Each key's value is the text in quotes after name= in the markup; with no match, the
            // value is an empty string.
            foreach (string name in new[] { "MainEntityPrimaryKeyPropertyName", "RelatedEntityPrimaryKeyPropertyName" })
                viewer.GetType().GetProperty(name).SetValue(viewer, Regex.Match(markup, name + "=\"([^\"]*)\"").Groups[1].Value);
            // The label type is the name after the first <cl: tag, looked up in
            // Core.Web.Admin.Controls.CollectionLabels; if no such type exists, GetType gives null
            // and CreateInstance throws.
            Type label = typeof(RelatedProductsViewer).Assembly.GetType("Core.Web.Admin.Controls.CollectionLabels." + Regex.Match(markup, "<cl:(\\w+)").Groups[1].Value);
            viewer.GetType().GetField("RelatableItems").SetValue(viewer, Activator.CreateInstance(label));
            Global.EntityStorage.GetBean<Product>().CurrentItem = kettle;

            // With the kettle as the current product, the viewer's condition matches only the
            // toaster related to it.
            Assert.Equal(new[] { "related-toaster" }, Factory<Product>.Current.GetItems(viewer.RelatableItemsDefaultCondition).Select(p => p.Url));
        }

        [Fact]
        public void SettingsPageSavesTheTypedSetting()
        {
            Admin.Login page = new Admin.Login();
            Attach(page, Request("Admin/CommonSettings.aspx", "", null));
            StringSetting company = new StringSetting { SettingReference = GlobalSettings.CompanyName, Page = page };
            // DataBind runs before the text is changed, as a page load comes before the user's
            // edit.
            company.Template.IsForceDataBind = true;
            company.DataBind();
            company.Text = "Kettles & Co";
            SettingsEditor editor = new SettingsEditor();
            Set(editor, "settings", new List<ISettingControl> { company });
            // The save takes an empty parameter dictionary and reports its outcome on the
            // application's RequestActionResult.
            editor.SaveActionHandler(new Dictionary<string, string>());

            Assert.Equal(norteNia.Core.ActionResults.Success, ApplicationInstance.Instance.RequestActionResult.ActionResult.Result);
            Assert.Equal("Kettles & Co", Factory<Setting<string>>.Current.GetByID((int)GlobalSettings.CompanyName).Value);
        }

        [Fact]
        public void SiteMapExportWritesTheProductsSiteMapAndTheIndex()
        {
            NewProduct("map-kettle", 10m);
            SiteMapExport export = new SiteMapExport { SitemapPageTypeID = (int)SiteMapPageTypes.Products };
            // The export's markup controls are set by field name before it is attached to a page.
            Set(export, "SiteMaps", new Repeater());
            Set(export, "CustomActionResult", new Admin.PageElements.ActionResultView());
            Set(export, "content", new HtmlTable());
            Set(export, "formContent", new HtmlTableCell());
            Admin.Login page = new Admin.Login();
            Attach(page, Request("Admin/XMLSiteMap/list.aspx", "", null));
            export.Page = page;
            export.Refresh();
            // Refresh runs first; GenerateFiles is then invoked with 0 and writes the products
            // site map and the sitemap.xml index into the base directory.
            Invoke(export, "GenerateFiles", 0);

            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Assert.Contains("map-kettle", File.ReadAllText(Path.Combine(bin, "sitemap_products.xml")));
            Assert.Contains("sitemap_products.xml", File.ReadAllText(Path.Combine(bin, "sitemap.xml")));
        }
    }
}
