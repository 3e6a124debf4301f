using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.SessionState;
using Core.DBO.Entity.Discount;
using Core.DBO.Entity.GiftVouchers;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Products;
using Core.DBO.Static;
using Core.Tests.Shared;
using Core.Web.Objects;
using Core.Web.Objects.EntityUrls;
using Core.Web.Objects.Payment;
using Core.Web.Objects.Shopping;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Integration.Lucene.Utility;
using norteNia.Core.IoC;
using norteNia.DAL.BusinessObjects;
using Xunit;

namespace Core.Web.Tests
{
    public class CoreWebTests : IClassFixture<ShopDatabase>
    {
        /// <summary>
        /// The site's start-up registrations; saved products are indexed into a fresh folder.
        /// </summary>
        static CoreWebTests()
        {
            IndexPath.IndexDirectoryName = "index-" + Guid.NewGuid().ToString("N");
            Global.RegisterTypes(IoC.Container);
        }

        private readonly ShopDatabase database;

        public CoreWebTests(ShopDatabase database)
        {
            this.database = database;
            database.Connect();
        }

        /// <summary>
        /// An admin builder whose site address is fixed, since outside a request there is none.
        /// </summary>
        private class SiteUrlBuilder : AspxEntityUrlBuilder
        {
            public override string ApplicationPath
            {
                get { return "http://shop.test/admin/"; }
            }
        }

        private class Basket : BasketStorage
        {
        }

        private class PaymentNotice : EmulatorCheckPaymentCommand
        {
            public PaymentOrder PaidOrder;

            public override norteNia.BLL.Payment.IOrder GetOrder(HttpContext context)
            {
                return PaidOrder;
            }
        }

        private static Product NewProduct(string url, decimal price, int quantity)
        {
            Product product = new Product { Title = url, Url = url, Reference = url, Price = price, Quantity = quantity, IncludeVAT = true };
            Assert.True(product.Save().IsSuccess);
            return product;
        }

        [Fact]
        public void AdminEntityUrlIsParsedBackIntoPageTypeEntityAndParents()
        {
            IEntityUrlBuilder builder = new SiteUrlBuilder();
            IEntityUrlParser parser = new AspxEntityUrlParser();

            string editor = builder.GetClientEditorUrl<PaymentOrderItem, PaymentOrder>(42, 7);
            Assert.Equal("http://shop.test/admin/orders/42/items/7/edit.aspx", editor);
            IUrlContext context = parser.ParseClientEntityUrl(editor);
            Assert.Equal(PageType.Edit, context.PageType);
            Assert.Equal(7, context.EntityID);
            Assert.Equal(typeof(PaymentOrderItem), context.EntityType);
            Assert.Equal(new[] { new KeyValuePair<Type, int>(typeof(PaymentOrder), 42) }, context.ParentEntityIDs);

            // A listing has no entity ID; the address is matched whatever its case.
            context = parser.ParseClientEntityUrl(builder.GetClientListingUrl<Product, Product>(null).ToUpper());
            Assert.Equal(PageType.Listing, context.PageType);
            Assert.Null(context.EntityID);
            Assert.Equal(typeof(Product), context.EntityType);
            Assert.Empty(context.ParentEntityIDs);

            // A type that is not in the urls config has no address, and an address without a page
            // postfix has no context.
            Assert.Throws<ArgumentException>(() => builder.GetClientListingUrl(typeof(string), null));
            Assert.Throws<ArgumentException>(() => parser.ParseClientEntityUrl("http://shop.test/admin/orders/42/"));
        }

        [Fact]
        public void BasketGrandTotalTakesVouchersUpToTheirBalanceAndNeverGoesBelowZero()
        {
            Basket basket = new Basket();
            basket.AddProduct(NewProduct("kettle", 10m, 5), 3);
            basket.DeliveryChargePrice = 5m;
            Assert.Equal(30m, basket.Total);
            Assert.Equal(35m, basket.GrandTotal);

            // A discount code counts only for a known customer: an anonymous basket keeps its total.
            basket.AddDiscount(new DiscountCode { Code = "SAVE10", Amount = 10m });
            Assert.True(basket.IsDiscount);
            Assert.Equal(0m, basket.DiscountAmount);
            Assert.Equal(35m, basket.GrandTotal);

            // A voucher gives its balance, up to the maximum asked for; a code applies once.
            GiftVoucherInstance small = new GiftVoucherInstance { Code = "SMALL", Balance = 12m };
            Assert.True(small.Save().IsSuccess);
            Assert.True(basket.ApplyGiftVoucher("SMALL", basket.GrandTotal).IsSuccess);
            Assert.Equal(23m, basket.GrandTotal);
            Assert.False(basket.ApplyGiftVoucher("SMALL", basket.GrandTotal).IsSuccess);
            Assert.False(basket.ApplyGiftVoucher("NO-SUCH-CODE", basket.GrandTotal).IsSuccess);

            // Vouchers worth more than the order make it free, not negative.
            GiftVoucherInstance large = new GiftVoucherInstance { Code = "LARGE", Balance = 50m };
            Assert.True(large.Save().IsSuccess);
            Assert.True(basket.ApplyGiftVoucher("LARGE", 100m).IsSuccess);
            Assert.Equal(62m, basket.GiftVouchersAmount);
            Assert.Equal(0m, basket.GrandTotal);

            // Cancelling a voucher gives its credit back to the order.
            Assert.True(basket.CancelGiftVoucher("LARGE").IsSuccess);
            Assert.Equal(23m, basket.GrandTotal);
        }

        [Fact]
        public void PaymentNoticePendsThePaidOrderTakesItsStockAndEmptiesTheBasket()
        {
            Product toaster = NewProduct("toaster", 20m, 5);
            PaymentOrder order = new PaymentOrder { Total = 40m, GrandTotal = 40m };
            Assert.True(order.Save().IsSuccess);
            Assert.True(new PaymentOrderItem { PaymentOrder = order, Product = toaster, Quantity = 2, Price = 20m }.Save().IsSuccess);

            // The basket lives in the session of the request that carries the notice. Under Mono a
            // request made outside the web server has no configuration, so the settings the
            // notice reads are read before.
            Assert.NotNull(norteNia.Core.Config.Constants.Config<Constants.SessionKeys>.Current.Basket);
            Assert.NotNull(norteNia.Core.Config.Constants.Config<Constants.UI.EmailTemplatesUI>.Current);
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://shop.test/", ""), new HttpResponse(TextWriter.Null));
            SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer("session",
                new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies,
                SessionStateMode.InProc, false));
            try
            {
                // Within a request the connection belongs to the request.
                database.Connect();
                BasketStorage.Instance.AddProduct(toaster, 2);

                // A notice that does not check out changes nothing.
                new PaymentNotice { PaidOrder = order }.FireCheckingComplete(false, "amount differs");
                Assert.False(Factory<PaymentOrder>.Current.GetByID(order.PaymentOrderID).IsPending);
                Assert.Equal(5, Factory<Product>.Current.GetByID(toaster.ProductID).Quantity);
                Assert.False(BasketStorage.Instance.IsEmpty);

                new PaymentNotice { PaidOrder = order }.FireCheckingComplete(true, "paid");
                Assert.True(Factory<PaymentOrder>.Current.GetByID(order.PaymentOrderID).IsPending);
                Assert.Equal(3, Factory<Product>.Current.GetByID(toaster.ProductID).Quantity);
                Assert.True(BasketStorage.Instance.IsEmpty);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }

        private static HttpContext VisitorRequest()
        {
            HttpContext context = new HttpContext(new HttpRequest("", "http://shop.test/", ""), new HttpResponse(TextWriter.Null));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("session",
                new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies,
                SessionStateMode.InProc, false));
            return context;
        }

        [Fact]
        public void ACurrentItemChangeReachesTheHandlersOfItsOwnRequestOnly()
        {
            Assert.NotNull(norteNia.Core.Config.Constants.Config<Constants.SessionKeys>.Current.Entity);
            SessionEntityBean<Product> bean = new SessionEntityBean<Product>();
            int calls = 0;
            EventHandler<norteNia.Core.EventArguments.EventArgs<Product>> handler = (sender, args) => calls++;
            HttpContext first = VisitorRequest();
            try
            {
                HttpContext.Current = first;
                bean.AddCurrentItemChangedHandler(handler);

                // Another visitor's change leaves this visitor's editor alone.
                HttpContext.Current = VisitorRequest();
                bean.CurrentItem = new Product();
                Assert.Equal(0, calls);

                HttpContext.Current = first;
                bean.CurrentItem = new Product();
                Assert.Equal(1, calls);
            }
            finally
            {
                HttpContext.Current = first;
                bean.RemoveCurrentItemChangedHandler(handler);
                HttpContext.Current = null;
            }
        }
    }
}
