/*
 * Runs the storefront's customer jobs against the test shop database: home page lists, reviews
 * behind a captcha, manufacturer pages, comparison, basket and discount totals, delivery charges
 * and checkout, log-in and password reset, profile and addresses, order details, wish lists, gift
 * vouchers, the contact form and currencies. Each test makes its own products and customers with
 * helpers from ShopJobTests. It then drives the same services, handlers and page classes the site
 * uses, either by sending query strings through Call or by setting a request with Request before
 * building a page. Sent mail is read back from mail.Mails, and page members are reached by name
 * through Set, Invoke and Attach.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Security;
using Core.BLL.Comparing;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Delivery;
using Core.DBO.Entity.Discount;
using Core.DBO.Entity.GiftVouchers;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Regions;
using Core.DBO.Service.Currencies;
using Core.DBO.Service.Customers;
using Core.DBO.Service.Delivery;
using Core.DBO.Service.Discount;
using Core.DBO.Service.GiftVouchers;
using Core.DBO.Service.Manufacturers;
using Core.DBO.Service.Products;
using Core.DBO.Service.Regions;
using Core.DBO.Service.WishList;
using Core.DBO.Static;
using Core.Tests.Shared;
using Core.Web.Controls.Basket;
using Core.Web.Controls.Customers;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Security;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using Core.Web.Services;
using Core.Web.Services.DTO;
using norteNia.BLL.Address;
using norteNia.BLL.Security;
using norteNia.Core.Currency;
using norteNia.Core.IoC;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using Xunit;

namespace Core.Web.Tests
{
    /// <summary>
    /// The storefront's jobs through the services, handlers and page code they run on.
    /// </summary>
    public class StorefrontJobTests : ShopJobTests
    {
        /// <summary>
        /// The base class takes the shared database fixture; nothing else is set up here.
        /// </summary>
        public StorefrontJobTests(ShopDatabase database) : base(database)
        {
        }

        [Fact]
        public void HomePageShowsTheWelcomeFeaturedProductsInStockBestSellersAndRootCategories()
        {
            // The three products cover the home page cases: the kettle is featured and in stock,
            // the toaster is not featured but sells most, and the third is featured but out of
            // stock.
            Product kettle = NewProduct("home-kettle", 10m);
            Product toaster = NewProduct("home-toaster", 20m);
            Product sold = NewProduct("home-sold-out", 30m);
            kettle.Featured = sold.Featured = true;
            sold.OutOfStock = true;
            kettle.BoughtCount = 2;
            toaster.BoughtCount = 7;
            // The flags were changed after NewProduct had already saved the products, so they are
            // stored by saving each product again.
            foreach (Product product in new[] { kettle, toaster, sold })
                Assert.True(product.Save().IsSuccess);
            // One enabled and one disabled root category, so asking for root categories with true
            // returns only the enabled one.
            Assert.True(new Category { Name = "Kitchen", Url = "kitchen", Enabled = true, SiteID = 1 }.Save().IsSuccess);
            Assert.True(new Category { Name = "Hidden", Url = "hidden", Enabled = false, SiteID = 1 }.Save().IsSuccess);

            Assert.Equal("Welcome", ContentPageManager.Default.Header);
            // The featured condition leaves out the sold-out product, so only the kettle is left.
            Assert.Equal(new[] { "home-kettle" }, ProductService.Instance.GetItems(
                ProductService.Instance.BuildFeaturedProductCondition(null)).Select(p => p.Url));
            // Best sellers come highest BoughtCount first: the toaster (7) comes before the kettle
            // (2). Only the Url column is asked for, which is all the check reads.
            Assert.Equal(new[] { "home-toaster", "home-kettle" },
                ProductService.Instance.GetBestSellerProducts(5, new IColumn[] { new PropertyColumn("Url") }, null).Select(p => p.Url));
            Assert.Equal(new[] { "Kitchen" }, CategoryStorage.Instance.GetRootCategories(true).Select(c => c.Name));
            // The menu entry's address is checked only by its page name, whatever host it is built
            // with.
            Assert.EndsWith("delivery-and-returns.aspx", MenuEntry.DeliveryAndReturns.Url);
        }

        [Fact]
        public void ProductPageTakesReviewsWithRatingsFromLoggedInCustomersWhoTypeTheCaptcha()
        {
            Customer customer = NewCustomer("reviewer");
            Product kettle = NewProduct("review-kettle", 10m);
            Call(new CaptchaService(), "request=GenerateImage", customer.Account);
            // Single fails if any other captcha is still held in the service's static collection.
            CaptchaImage captcha = CaptchaService.GeneratedCapches.Values.Single();
            // The review request ends with an empty captchaCode, so each call below can append a
            // wrong code or the right one.
            string review = "request=Save&productID=" + kettle.ProductID + "&rating=4&content=Boils+fast&captchaKey=" + captcha.Hash + "&captchaCode=";

            // A wrong captcha code or nobody logged in saves nothing.
            Assert.Contains("\"IsValid\":false", Call(new ReviewService(), review + "wrong", customer.Account));
            // The right code sent with no account is still refused, so a saved review needs both a
            // valid captcha and a logged-in customer.
            Assert.Contains("\"IsValid\":false", Call(new ReviewService(), review + captcha.Code, null));
            Assert.Contains("\"IsValid\":true", Call(new ReviewService(), review + captcha.Code, customer.Account));

            // Only the one accepted review is counted; the two refused attempts stored nothing.
            // The count can be read with no account.
            Assert.Equal("1", Call(new ReviewService(), "request=GetTotalCount&productID=" + kettle.ProductID, null));
            string reviews = Call(new ReviewService(), "request=GetItems&productID=" + kettle.ProductID, customer.Account);
            Assert.Contains("\"Rating\":4", reviews);
            Assert.Contains("Boils fast", reviews);
            // IsAuthor is true because the list is read as the same customer who wrote the review.
            Assert.Contains("\"IsAuthor\":true", reviews);
        }

        [Fact]
        public void ManufacturerPageListsTheProductsOfTheManufacturerInItsAddress()
        {
            Manufacturer acme = new Manufacturer { Title = "Acme", Url = "acme" };
            Assert.True(acme.Save().IsSuccess);
            Product kettle = NewProduct("acme-kettle", 10m);
            // The manufacturer is linked after the first save, so the kettle is saved again; the
            // other kettle has no manufacturer.
            kettle.Manufacturer = acme;
            Assert.True(kettle.Save().IsSuccess);
            NewProduct("other-kettle", 10m);

            // The page finds its manufacturer from the manufacturerUrl value of the request made
            // just before it is built.
            Request("ManufacturerPage.aspx", "manufacturerUrl=acme", null);
            ManufacturerPage page = new ManufacturerPage();
            Assert.Equal("Acme", page.CurrentManufacturer.Title);
            Assert.Equal(new[] { "acme-kettle" }, ProductService.Instance.GetItems(
                ManufacturerService.Instance.BuildManufacturerProductsCondition(page.CurrentManufacturer.ManufacturerID)).Select(p => p.Url));

            Request("ManufacturerPage.aspx", "manufacturerUrl=nobody", null);
            // An unknown manufacturer address makes CurrentManufacturer throw an HttpException
            // with code 404 rather than return null.
            Assert.Equal(404, Assert.Throws<HttpException>(() => new ManufacturerPage().CurrentManufacturer).GetHttpCode());
        }

        [Fact]
        public void CompareServiceKeepsTheChosenProductsOfTheVisitor()
        {
            Product kettle = NewProduct("compare-kettle", 10m);
            Product toaster = NewProduct("compare-toaster", 20m);

            // No account is passed, so comparing works for anonymous visitors.
            Assert.Contains("\"IsSuccess\":true", Call(new CompareService(), "request=AddToCompare&productID=" + kettle.ProductID, null));
            Assert.Contains("\"IsSuccess\":true", Call(new CompareService(), "request=AddToCompare&productID=" + toaster.ProductID, null));
            // Adding a product that is already in the list fails. Removing it then succeeds, which
            // leaves only the toaster.
            Assert.Contains("\"IsSuccess\":false", Call(new CompareService(), "request=AddToCompare&productID=" + kettle.ProductID, null));
            Assert.Contains("\"IsSuccess\":true", Call(new CompareService(), "request=RemoveFromCompare&productID=" + kettle.ProductID, null));

            // The chosen products are read back through the ProductCompareRequest resolved from
            // IoC, which lists them by URL.
            Assert.Equal(new[] { "compare-toaster" }, IoC.Resolve<ProductCompareRequest>().Urls);
        }

        [Fact]
        public void BasketTakesProductsChangesQuantitiesAndGivesTheCustomersDiscountCode()
        {
            Customer customer = NewCustomer("buyer");
            Product kettle = NewProduct("basket-kettle", 10m);
            Product toaster = NewProduct("basket-toaster", 20m);
            // DiscountTypeID 2 is the percentage type here, so an Amount of 10 means 10 % off.
            // Linking the code to the kettle limits it to that product.
            DiscountCode code = new DiscountCode { Code = "KETTLE10", Amount = 10m, DiscountType = new DiscountType { DiscountTypeID = 2 }, SiteID = 1 };
            Assert.True(code.Save().IsSuccess);
            Assert.True(new DiscountCodeProduct { DiscountCode = code, Product = kettle }.Save().IsSuccess);

            Call(new BasketService(), "request=AddProduct&productID=" + kettle.ProductID + "&quantity=2", customer.Account);
            Call(new BasketService(), "request=AddProduct&productID=" + toaster.ProductID + "&quantity=1", customer.Account);
            // Two kettles at 10 plus one toaster at 20 make 40.
            Assert.Equal(40m, BasketStorage.Instance.Total);

            // The basket's quantity fields: at most the stock.
            ValidationResult result = new ValidationResult();
            // A valid quantity is applied to the item: 3 kettles pass and raise the total to 3 ×
            // 10 + 20 = 50. The same result object is reused, so the second call only has to turn
            // it invalid.
            new OrderItems().ValidateRow(BasketStorage.Instance.GetOrderItem(kettle.ProductID), "3", result);
            Assert.True(result.IsValid);
            new OrderItems().ValidateRow(BasketStorage.Instance.GetOrderItem(kettle.ProductID), "6", result);
            Assert.False(result.IsValid);
            // The refused 6 was not applied, so the total stays at 50.
            Assert.Equal(50m, BasketStorage.Instance.Total);

            // The code counts for the kettle only: 10 % of 30.
            DiscountCode found = DiscountCodeService.Instance.GetDiscountByCode("KETTLE10");
            Assert.True(DiscountCodeService.Instance.IsDiscountValid(found, customer, BasketStorage.Instance.OrderItems));
            BasketStorage.Instance.AddDiscount(found);
            Assert.Equal(3m, BasketStorage.Instance.DiscountAmount);
            // The grand total is 50 − 3 = 47; no delivery charge has been set on this basket.
            Assert.Equal(47m, BasketStorage.Instance.GrandTotal);

            // Item 0 is the kettle line, since it was added first. Removing it drops the discount
            // to 0 and leaves only the toaster's 20.
            BasketStorage.Instance.RemoveOrderItemAt(0);
            Assert.Equal(0m, BasketStorage.Instance.DiscountAmount);
            Assert.Equal(20m, BasketStorage.Instance.GrandTotal);
        }

        [Fact]
        public void BasketCountsEachDiscountCodeOnceAndAgainWhenMoreOfAProductIsAdded()
        {
            Customer customer = NewCustomer("saver");
            Product kettle = NewProduct("saver-kettle", 10m);
            DiscountCode percent = new DiscountCode { Code = "SAVE10", Amount = 10m, DiscountType = new DiscountType { DiscountTypeID = 2 }, SiteID = 1 };
            // The two codes differ in DiscountTypeID: 2 takes a percentage, while 1 takes a fixed
            // amount off each unit, as the totals below show.
            DiscountCode pound = new DiscountCode { Code = "SAVE1", Amount = 1m, DiscountType = new DiscountType { DiscountTypeID = 1 }, SiteID = 1 };
            foreach (DiscountCode code in new[] { percent, pound })
            {
                Assert.True(code.Save().IsSuccess);
                Assert.True(new DiscountCodeProduct { DiscountCode = code, Product = kettle }.Save().IsSuccess);
            }

            Call(new BasketService(), "request=AddProduct&productID=" + kettle.ProductID + "&quantity=1", customer.Account);
            BasketStorage.Instance.AddDiscount(percent);
            // Both codes go on the same basket, and both are counted.
            BasketStorage.Instance.AddDiscount(pound);
            // 10 % of 10, and 1 off the kettle.
            Assert.Equal(2m, BasketStorage.Instance.DiscountAmount);

            // One more kettle is added through the service, and the discount is worked out again
            // for the new quantity of 2 instead of being kept from before.
            Call(new BasketService(), "request=AddProduct&productID=" + kettle.ProductID + "&quantity=1", customer.Account);
            // 10 % of 20, and 1 off each kettle.
            Assert.Equal(4m, BasketStorage.Instance.DiscountAmount);
            // Two kettles at 10 make 20, less the 4 discount, giving 16.
            Assert.Equal(16m, BasketStorage.Instance.GrandTotal);
        }

        [Fact]
        public void CheckoutOffersTheDeliveryChargesOfTheBasketsTotalAndPlacesTheOrder()
        {
            Customer customer = NewCustomer("orderer");
            Product kettle = NewProduct("checkout-kettle", 10m);
            Product toaster = NewProduct("checkout-toaster", 20m);
            DeliveryCharge small = new DeliveryCharge { DeliveryMethod = new DeliveryMethod { DeliveryMethodID = 1 }, Price = 5m, IntervalStartPrice = 0m, IntervalEndPrice = 35m, SiteID = 1 };
            // Both charges use delivery method 1 and are split by basket total: a total up to 35
            // costs 5, and a total from 35.01 to 1000 costs 2.
            DeliveryCharge large = new DeliveryCharge { DeliveryMethod = new DeliveryMethod { DeliveryMethodID = 1 }, Price = 2m, IntervalStartPrice = 35.01m, IntervalEndPrice = 1000m, SiteID = 1 };
            Assert.True(small.Save().IsSuccess);
            Assert.True(large.Save().IsSuccess);
            // The ConfirmOrder request is made with the customer's account before the basket is
            // used, so the basket below belongs to this customer's request.
            Request("ConfirmOrder.aspx", "", customer.Account);
            BasketStorage.Instance.AddProduct(kettle, 2);
            BasketStorage.Instance.AddProduct(toaster, 1);
            DiscountCode code = new DiscountCode { Code = "ORDER10", Amount = 10m, DiscountType = new DiscountType { DiscountTypeID = 2 }, SiteID = 1 };
            Assert.True(code.Save().IsSuccess);
            Assert.True(new DiscountCodeProduct { DiscountCode = code, Product = kettle }.Save().IsSuccess);
            BasketStorage.Instance.AddDiscount(code);

            // The basket comes to 2 × 10 + 20 = 40, or 38 after the discount; either way it is
            // above 35, so only the large charge matches. Single fails if both charges match or
            // neither does.
            DeliveryCharge delivery = Assert.Single(DeliveryChargeService.Instance.GetItems(
                DeliveryChargeService.Instance.GetDeliveryCriterionForBasket(BasketStorage.Instance.OrderItems)));
            Assert.Equal(large.DeliveryChargeID, delivery.DeliveryChargeID);

            // Proceeding keeps the chosen charge; choosing the payment method saves the order.
            BasketStorage.Instance.DeliveryChargeID = delivery.DeliveryChargeID;
            BasketStorage.Instance.DeliveryChargePrice = delivery.Price;
            BasketStorage.Instance.PaymentMethod = PaymentTypes.Invoice;
            Assert.True(BasketStorage.Instance.SaveAll().IsSuccess);

            // The order is read back by ID, so the checks below see stored values.
            PaymentOrder order = Factory<PaymentOrder>.Current.GetByID(BasketStorage.Instance.Order.PaymentOrderID);
            // 40 = 40 of goods − 2 discount (10 % of the kettles' 20) + 2 delivery.
            Assert.Equal(40m, order.GrandTotal);
            Assert.Equal(2m, order.DeliveryChargesPrice);
            Assert.Equal("orderer@shop.test", order.Email);
            // Quantities are sorted, so the check does not depend on the order the lines come back
            // in.
            Assert.Equal(new[] { 1, 2 }, order.OrderItems.Select(i => i.Quantity).OrderBy(q => q));
            // Each line keeps the discount the basket gave it.
            Assert.Equal(new[] { 0m, 2m }, order.OrderItems.Select(i => i.DiscountAmount).OrderBy(d => d));
            // Placing the order stored two also-bought rows whose first product is the kettle or
            // the toaster.
            Assert.Equal(2, Factory<AlsoBoughtProduct>.Current.GetCount(Expression.In("FirstProductID", new[] { kettle.ProductID, toaster.ProductID })));
        }

        [Fact]
        public void ConfirmOrderCountsTheDeliveryChargeKeptInTheBasket()
        {
            Customer customer = NewCustomer("returner");
            // The courier charge covers totals from 1000.01 to 5000, and the basket below comes to
            // 2 × 600 = 1200.
            DeliveryCharge courier = new DeliveryCharge { DeliveryMethod = new DeliveryMethod { DeliveryMethodID = 1 }, Price = 7.5m, IntervalStartPrice = 1000.01m, IntervalEndPrice = 5000m, SiteID = 1 };
            Assert.True(courier.Save().IsSuccess);
            System.Web.UI.Page page = new System.Web.UI.Page();
            // A plain Page is attached to the ConfirmOrder request and handed to each control
            // below.
            Attach(page, Request("ConfirmOrder.aspx", "", customer.Account));
            BasketStorage.Instance.AddProduct(NewProduct("returner-kettle", 600m), 2);
            BasketStorage.Instance.DeliveryChargeID = courier.DeliveryChargeID;

            // Back on Confirm order (after registering, or from Select payment method) the summary
            // restores the basket's choice, and counts it.
            OrderSummary summary = new OrderSummary { Page = page, ClientScriptManager = new norteNia.BLL.Ajax.UpdatePanel() };
            // The summary's ShippingMethodList and AgreeValidator members are filled by name
            // before OnInit and OnLoad run, in page order.
            Set(summary, "ShippingMethodList", new DeliveryList { Page = page });
            Set(summary, "AgreeValidator", new norteNia.Controls.Inputs.CustomValidator());
            Invoke(summary, "OnInit", EventArgs.Empty);
            Invoke(summary, "OnLoad", EventArgs.Empty);
            // The delivery is restored from the basket's DeliveryChargeID, although it was never
            // chosen on this summary.
            Assert.Equal(courier.DeliveryChargeID, summary.Delivery?.DeliveryChargeID);
            // The grand total adds the basket's total, its VAT and the 7.5 courier price.
            Assert.Equal(BasketStorage.Instance.Total + BasketStorage.Instance.VAT + 7.5m, summary.GrandTotal);
        }

        [Fact]
        public void RegisteredCustomerLogsInLogsOutAndGetsANewPasswordByMail()
        {
            Customer customer = NewCustomer("ann");
            Assert.True(CustomerMailer.RegistrationComplete(customer, "secret1"));
            Assert.True(CustomerMailer.RegistrationCompleteAdmin(customer));
            // The first mail sent is the customer's registration mail, and the password is read
            // back from it.
            Assert.Equal("secret1", Password(mail.Mails[0]));

            // The log-in box: the account is checked, then the visitor is signed in by a cookie
            // that later requests are authenticated by.
            Assert.Equal(AccountValidateResult.IncorrectPassword, CustomerService.ValidateAccount("ann", "secret2"));
            // A known login with the wrong password and an unknown login give two different
            // results.
            Assert.Equal(AccountValidateResult.IncorrectLogin, CustomerService.ValidateAccount("bob", "secret1"));
            Assert.Equal(AccountValidateResult.Success, CustomerService.ValidateAccount("ann", "secret1"));
            SecurityController.SignIn("ann");
            // SignIn puts the forms cookie on the current response. Copying that cookie into a new
            // request is what lets AuthenticateRequest recognise the customer.
            HttpCookie cookie = HttpContext.Current.Response.Cookies[FormsAuthentication.FormsCookieName];
            HttpContext next = Request("Default.aspx", "", null);
            next.Request.Cookies.Add(cookie);
            SecurityController.AuthenticateRequest(next);
            // After the cookie has been read, IsCustomerLoggedIn(true) sees the customer; SignOut
            // then ends that.
            Assert.True(CustomerService.Instance.IsCustomerLoggedIn(true));
            SecurityController.SignOut();
            Assert.False(CustomerService.Instance.IsCustomerLoggedIn(true));

            // The forgotten password form: a new password, sent to the customer's address.
            Assert.Contains("\"IsSuccess\":false", Call(new ForgotPasswordService(), "request=ForgotPassword&login=bob", null));
            Assert.Contains("\"IsSuccess\":true", Call(new ForgotPasswordService(), "request=ForgotPassword&login=ann", null));
            // Last is the newest mail, which is the one sent by this reset.
            string sent = mail.Mails.Last();
            Assert.Contains("To: \"Ann ann\" <ann@shop.test>", sent);
            // The mailed password now works and the registration password no longer does, so the
            // reset replaced it.
            Assert.Equal(AccountValidateResult.Success, CustomerService.ValidateAccount("ann", Password(sent)));
            Assert.Equal(AccountValidateResult.IncorrectPassword, CustomerService.ValidateAccount("ann", "secret1"));
        }

        [Fact]
        public void ProfileKeepsTheChangedDetailsAndTheMainDeliveryAddress()
        {
            Customer customer = NewCustomer("mover");
            Request("Profile.aspx", "", customer.Account);
            // CurrentCustomer comes from the Profile.aspx request made with this customer's
            // account.
            Customer current = new Profile().CurrentCustomer;
            current.CustomerProfile.LastName = "Moved";
            current.Account.Password = "secret9";
            // The new last name and password are stored by a single Save on the customer.
            Assert.True(current.Save().IsSuccess);
            Assert.True(CustomerMailer.ProfileChanged(current, "secret9"));
            Assert.True(CustomerMailer.ProfileChangedAdmin(current));
            Assert.Equal(2, mail.Mails.Count);
            // Logging in with the new password shows that the changed account password was stored.
            Assert.Equal(AccountValidateResult.Success, CustomerService.ValidateAccount("mover", "secret9"));
            // Reading the customer by ID shows the change reached storage, not only the object in
            // hand.
            Assert.Equal("Moved", CustomerService.Instance.GetByID(customer.CustomerID).CustomerProfile.LastName);

            // A new delivery address becomes the main one; the old one stays on the list.
            Address home = new Address("1 High Street", "", "AB1 2CD", (ITown)null);
            Address work = new Address("2 Low Street", "", "AB1 3CD", (ITown)null);
            Assert.True(home.Save().IsSuccess);
            Assert.True(work.Save().IsSuccess);
            AddressService.Instance.BindAddressToCustomer(home, current);
            // Both addresses are saved with no town and then bound in turn; the one bound last
            // becomes the main delivery address.
            AddressService.Instance.BindAddressToCustomer(work, current);
            Assert.Equal("2 Low Street", AddressService.Instance.GetMainDeliveryAddress(customer.CustomerID).AddressLine1);
            Assert.Equal(2, AddressService.Instance.GetDeliveryAddresses(customer.CustomerID).Count);
        }

        [Fact]
        public void OrderDetailsShowOnlyTheCustomersOwnOrders()
        {
            Customer owner = NewCustomer("owner");
            Customer other = NewCustomer("other");
            // The order belongs only to the owner's profile.
            PaymentOrder order = new PaymentOrder { CustomerProfile = owner.CustomerProfile, Total = 10m, GrandTotal = 10m, PostedDate = DateTime.Now };
            Assert.True(order.Save().IsSuccess);
            OrderDetails page = new OrderDetails();
            OrderDetailsView details = new OrderDetailsView();
            typeof(OrderDetails).GetField("Details", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, details);
            // The private Details field and LoadCurrentOrder method are reached by reflection, so
            // the page's own lifecycle is not run.
            MethodInfo load = typeof(OrderDetails).GetMethod("LoadCurrentOrder", BindingFlags.Instance | BindingFlags.NonPublic);

            HttpContext context = Request("OrderDetails.aspx", "orderId=" + order.PaymentOrderID, owner.Account);
            Attach(page, context);
            load.Invoke(page, null);
            Assert.Equal(order.PaymentOrderID.ToString(), details.CurrentOrder.OrderID);
            // For the owner, the order is shown and no redirect is set.
            Assert.Null(context.Response.RedirectLocation);

            context = Request("OrderDetails.aspx", "orderId=" + order.PaymentOrderID, other.Account);
            // The same page is attached to the other customer's request, so loading reads this
            // request's account.
            Attach(page, context);
            load.Invoke(page, null);
            // The other customer is sent to the home page instead of being shown the order.
            Assert.Equal(UrlBuilder.Home, context.Response.RedirectLocation);
        }

        [Fact]
        public void WishListKeepsEachProductOnceForTheCustomer()
        {
            Customer customer = NewCustomer("wisher");
            Product kettle = NewProduct("wish-kettle", 10m);
            Product toaster = NewProduct("wish-toaster", 20m);

            Call(new WishListService(), "request=Add&productID=" + kettle.ProductID, customer.Account);
            Call(new WishListService(), "request=Add&productID=" + kettle.ProductID, customer.Account);
            // The repeated kettle add is not counted twice: adding the toaster reports a list size
            // of 2 in Data.
            Assert.Contains("\"Data\":2", Call(new WishListService(), "request=Add&productID=" + toaster.ProductID, customer.Account));
            // With no account, adding fails.
            Assert.Contains("\"IsSuccess\":false", Call(new WishListService(), "request=Add&productID=" + toaster.ProductID, null));

            Assert.Equal(2, WishItemService.Instance.GetWishListSize(customer));
            Assert.True(WishItemService.Instance.IsInWishList(customer, toaster));
        }

        [Fact]
        public void WishListDeleteTakesOnlyTheCustomersOwnItem()
        {
            Customer ann = NewCustomer("wishann");
            Customer bob = NewCustomer("wishbob");
            Product kettle = NewProduct("wish-both-kettle", 10m);
            Call(new WishListService(), "request=Add&productID=" + kettle.ProductID, ann.Account);
            Call(new WishListService(), "request=Add&productID=" + kettle.ProductID, bob.Account);
            var bobsItem = WishItemService.Instance.GetUniqueResult(WishItemService.Instance.BuildCustomerWishListCondition(bob));
            // Each customer has one wish item for the same kettle.
            var annsItem = WishItemService.Instance.GetUniqueResult(WishItemService.Instance.BuildCustomerWishListCondition(ann));

            Profile page = new Profile();
            Attach(page, Request("WishList.aspx", "", ann.Account));
            WishListRepeater repeater = new WishListRepeater { Page = page, ClientScriptManager = new norteNia.BLL.Ajax.UpdatePanel() };
            // The repeater is given a Page attached to Ann's request and an empty Items repeater,
            // set by name, before its delete handler is invoked.
            Set(repeater, "Items", new System.Web.UI.WebControls.Repeater());
            foreach (var item in new[] { bobsItem, annsItem })
                Invoke(repeater, "DeleteWishItem", new System.Collections.Generic.Dictionary<string, string> { { "index", item.WishItemID.ToString() } });

            Assert.False(WishItemService.Instance.IsInWishList(ann, kettle));
            Assert.True(WishItemService.Instance.IsInWishList(bob, kettle));
        }

        [Fact]
        public void BoughtGiftVoucherGivesTheCustomerACodeWorthItsPriceOnDispatch()
        {
            Customer customer = NewCustomer("giver");
            // The third argument makes the card a gift-voucher product, and an enabled GiftVoucher
            // is tied to it.
            Product card = NewProduct("gift-card", 25m, ProductTypes.GiftVoucher);
            Assert.True(new GiftVoucher { Product = card, Enabled = true }.Save().IsSuccess);

            Call(new BasketService(), "request=AddProduct&productID=" + card.ProductID + "&quantity=1", customer.Account);
            BasketStorage.Instance.PaymentMethod = PaymentTypes.Invoice;
            Assert.True(BasketStorage.Instance.SaveAll().IsSuccess);
            PaymentOrder order = Factory<PaymentOrder>.Current.GetByID(BasketStorage.Instance.Order.PaymentOrderID);

            // Dispatching issues the voucher: one instance for the customer with the card's price
            // of 25 as its balance, and a mail holding its code.
            new OrderDispatcher().DispatchOrder(order);
            GiftVoucherInstance voucher = Assert.Single(GiftVoucherInstanceService.Instance.GetItems(Expression.Equal("Customer.CustomerID", customer.CustomerID)));
            Assert.Equal(25m, voucher.Balance);
            Assert.Contains(mail.Mails, m => m.Contains(voucher.Code));
        }

        [Fact]
        public void GiftVoucherLineOfTwoGivesTwoCodesOnDispatch()
        {
            Customer customer = NewCustomer("twogiver");
            Product card = NewProduct("gift-card-two", 25m, ProductTypes.GiftVoucher);
            Assert.True(new GiftVoucher { Product = card, Enabled = true }.Save().IsSuccess);
            // This order is built directly instead of through the basket, with one line of
            // quantity 2 at 25.
            PaymentOrder order = new PaymentOrder { CustomerProfile = customer.CustomerProfile, Email = "twogiver@shop.test", Currency = CurrencyService.Instance.GetCurrency("GBP"), Total = 50m, GrandTotal = 50m, PostedDate = DateTime.Now };
            Assert.True(order.Save().IsSuccess);
            Assert.True(new PaymentOrderItem { PaymentOrder = order, Product = card, Title = card.Title, Price = 25m, Quantity = 2 }.Save().IsSuccess);
            // The order is read again by ID, so the order handed to the dispatcher includes the
            // line saved after it.
            order = Factory<PaymentOrder>.Current.GetByID(order.PaymentOrderID);

            new OrderDispatcher().DispatchOrder(order);
            var vouchers = GiftVoucherInstanceService.Instance.GetItems(Expression.Equal("Customer.CustomerID", customer.CustomerID));
            Assert.Equal(2, vouchers.Count);
            Assert.All(vouchers, v => Assert.Equal(25m, v.Balance));
            // A quantity of 2 gives two vouchers of 25 each, and their codes differ.
            Assert.NotEqual(vouchers[0].Code, vouchers[1].Code);
        }

        [Fact]
        public void ContactFormMailsTheShopAndTheVisitor()
        {
            Assert.True(CustomerMailer.SendContactFormMessages("Ann", "Smith", "ann@shop.test", "0123", "Is the kettle blue?"));

            Assert.Equal(2, mail.Mails.Count);
            // The first mail goes to the shop's contact address and includes the phone number; the
            // second goes to the visitor under their full name.
            Assert.Contains("To: \"Shop\" <contact@localhost>", mail.Mails[0]);
            Assert.Contains("0123", mail.Mails[0]);
            Assert.Contains("To: \"Ann Smith\" <ann@shop.test>", mail.Mails[1]);
            // The message goes to the shop; the visitor's copy does not repeat it to the typed address.
            Assert.Contains("Is the kettle blue?", mail.Mails[0]);
            Assert.DoesNotContain("Is the kettle blue?", mail.Mails[1]);
        }

        [Fact]
        public void PricesShowInTheCurrencyOfTheCustomersProfile()
        {
            Customer customer = NewCustomer("traveller");
            customer.CustomerProfile.Currency = CurrencyService.Instance.GetCurrency("USD");
            Assert.True(customer.Save().IsSuccess);

            // With no customer request, the pound price shows. After a request as the USD
            // customer, the same 10 shows as $12.70, which is a rate of 1.27.
            Assert.Equal("\u00a310.00", new CurrencyHelper().UserMoney(10m));
            Request("Default.aspx", "", customer.Account);
            Assert.Equal("$12.70", new CurrencyHelper().UserMoney(10m));
        }
    }
}
