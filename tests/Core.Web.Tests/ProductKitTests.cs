/*
 * Tests product kits from both sides: a customer changing a kit's chosen item and buying the kit,
 * and the kit editor's grid refusing a bad quantity. The static constructor points the search
 * index at a fresh folder and registers the site's types once for the class. Request builds a new
 * HttpContext on each call but attaches the one static session, so the kit service and the basket
 * service see the same assembly and basket, as one visitor would. Settings the services read are
 * read, and the services built, before any request is made, and the database connects again inside
 * the request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.SessionState;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.ProductKits;
using Core.DBO.Entity.Products;
using Core.Tests.Shared;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Shopping.ProductKits;
using Core.Web.Services;
using norteNia.BLL.Payment;
using norteNia.Controls.Collections;
using norteNia.Controls.Collections.InputColumns;
using norteNia.Core.Config.Constants;
using norteNia.Core.IoC;
using norteNia.Integration.Lucene.Utility;
using norteNia.Validation;
using Xunit;

namespace Core.Web.Tests
{
    public class ProductKitTests : IClassFixture<ShopDatabase>
    {
        static ProductKitTests()
        {
            // A folder name unique to this run, so products saved here are indexed apart from any
            // earlier index.
            IndexPath.IndexDirectoryName = "index-" + Guid.NewGuid().ToString("N");
            Global.RegisterTypes(IoC.Container);
        }

        private readonly ShopDatabase database;

        public ProductKitTests(ShopDatabase database)
        {
            this.database = database;
        }

        /// <summary>
        /// Asserts the save, naming the type and the save's own description when it fails, and
        /// returns the entity so it can be used in the next object.
        /// </summary>
        private static T Saved<T>(T entity) where T : norteNia.DAL.BusinessObjects.IBusinessObject
        {
            var result = entity.Save();
            Assert.True(result.IsSuccess, typeof(T).Name + ": " + result.Description);
            return entity;
        }

        private static Product NewProduct(string url, decimal price)
        {
            return Saved(new Product { Title = url, Url = url, Reference = url, Price = price, Quantity = 5, IncludeVAT = true });
        }

        /// <summary>
        /// A request of the shop's session, as the kit page and the services share it.
        /// </summary>
        private static void Request(string query)
        {
            // The query string carries the service's request, for example
            // request=Update&category=3&item=5.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://shop.test/ProductKitService.aspx", query), new HttpResponse(TextWriter.Null));
            SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, session);
        }

        /// <summary>
        /// Static, so every Request call and every test of the class shares one session.
        /// </summary>
        private static readonly HttpSessionStateContainer session = new HttpSessionStateContainer("session",
            new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies,
            SessionStateMode.InProc, false);

        [Fact]
        public void CustomerChoosesAKitItemAndBuysTheKitWithIt()
        {
            database.Connect();
            Category cookware = Saved(new Category { Name = "Cookware", Url = "cookware", OrderNumber = 1, Enabled = true });
            // The kit's own product costs 10; the assembly price is that plus the chosen item, so
            // the default pan at 39 gives 49 and the pot at 45 gives 55.
            ProductKit kit = Saved(new ProductKit { Product = NewProduct("starter-kit", 10m) });
            Saved(new ProductKitCategory { Kit = kit, Category = cookware });
            ProductKitItem pan = Saved(new ProductKitItem { Kit = kit, Category = cookware, Product = NewProduct("pan", 39m), Title = "Cast Iron Pan", Price = 39m, Quantity = 1, IsDefault = true });
            ProductKitItem pot = Saved(new ProductKitItem { Kit = kit, Category = cookware, Product = NewProduct("pot", 45m), Title = "Steel Stock Pot", Price = 45m, Quantity = 1 });

            // Under Mono a request made outside the web server has no configuration, so the
            // settings the services read are read, and the services made, before.
            Assert.NotNull(Config<Constants.SessionKeys>.Current.CurrentKitAssembly);
            Assert.NotNull(Config<Constants.UI.UI>.Current.KitItemCouldNotBeFound);
            Assert.NotNull(Config<Constants.Constants>.Current);
            ProductKitService kitService = new ProductKitService();
            BasketService basketService = new BasketService();
            Request("");
            try
            {
                // Within a request the connection belongs to the request.
                database.Connect();
                // The kit page puts the kit's assembly, with its default items chosen, in the session.
                KitAssembly assembly = new KitAssemblyBuilder().BuildAssembly(kit);
                // Stored under the session key from which the kit and basket services read the
                // assembly.
                HttpContext.Current.Session[Config<Constants.SessionKeys>.Current.CurrentKitAssembly] = assembly;
                Assert.Equal(pan.ProductKitItemID, assembly.Items[0].SelectedProductKitItem.ProductKitItemID);
                Assert.Equal(49m, assembly.Price);

                // An item of another category is not found; the choice stays.
                Request("request=Update&category=" + (cookware.CategoryID + 1) + "&item=" + pot.ProductKitItemID);
                kitService.ProcessRequest(HttpContext.Current);
                Assert.Equal(49m, assembly.Price);

                Request("request=Update&category=" + cookware.CategoryID + "&item=" + pot.ProductKitItemID);
                kitService.ProcessRequest(HttpContext.Current);
                Assert.Equal(pot.ProductKitItemID, assembly.Items[0].SelectedProductKitItem.ProductKitItemID);
                Assert.Equal(55m, assembly.Price);

                // Buying the kit's product puts the kit in the basket with the chosen item.
                Request("request=AddProduct&productID=" + kit.ProductID + "&quantity=1");
                // The basket service takes the assembly from the shared session, so the bought kit
                // carries the price of 55 and the pot as its only sub item.
                basketService.ProcessRequest(HttpContext.Current);
                IOrderItem bought = BasketStorage.Instance.GetOrderItem(kit.ProductID);
                Assert.Equal(55m, bought.Price);
                Assert.Equal("Steel Stock Pot", Assert.Single(bought.SubItems).Title);
            }
            finally
            {
                // Cleared even when an assertion fails, so later tests start with no request.
                HttpContext.Current = null;
            }
        }

        /// <summary>
        /// The kit editor's item grid (ProductKitItemListing) holding one row.
        /// </summary>
        private class KitItemGrid : GridView<ProductKitItem>
        {
            /// <summary>
            /// One row and one text box input column bound to Quantity are enough for that row's
            /// validation.
            /// </summary>
            public KitItemGrid(ProductKitItem item)
            {
                Items = new List<ProductKitItem> { item };
                InputRow = new List<InputColumn> { new Objects.Controls.InputColumns.TextBoxColumn { PropertyName = "Quantity" } };
            }
        }

        [Fact]
        public void KitItemRowIsValidatedByTheEntitysGridRules()
        {
            // ID 7 is the row key used to switch the row's mode, find its input control and
            // validate it.
            ProductKitItem item = new ProductKitItem { ProductKitItemID = 7, Title = "Cast Iron Pan", Price = 39m, Quantity = 1 };
            // The listing's validation, as CoreListingControl gives it to its grid.
            KitItemGrid grid = new KitItemGrid(item)
            {
                ValidatorProvider = new ObjectValidator<ProductKitItem>(Global.ValidationCache),
                ValidationRuleSet = Config<Constants.Constants>.Current.GridViewInplaceValidationRuleSet
            };

            // The row's Edit action puts it in edit mode with its input, where a word is typed.
            grid.SetRowMode(item.ProductKitItemID, GridRowMode.Modify);
            // Gets the text box that the Quantity column made for row 7; it is named after its
            // property and added to the grid before its text is set and the row is validated.
            norteNia.Controls.Inputs.TextBox quantity = (norteNia.Controls.Inputs.TextBox)grid.InputRowMap["Quantity"].GetControl(item.ProductKitItemID);
            quantity.Template.PropertyName = "Quantity";
            grid.AddControl(quantity);
            quantity.Text = "two";

            // The rule set is the in-place one from the configuration, and its failure text for
            // Quantity is asserted word for word.
            Assert.False(grid.Validate(item.ProductKitItemID));
            Assert.Equal("The Quantity entered is not in a valid format.", quantity.ErrorMessage);

            quantity.Text = "2";
            // A number passes under the same rules.
            Assert.True(grid.Validate(item.ProductKitItemID));
        }
    }
}
