/*
 * Tests the admin side's remaining jobs by driving the real editors, grids, services and commands
 * against the shared shop database from ShopJobTests. Each test fabricates a page context through
 * the base class's Request and Attach, then reaches private handlers and fields by reflection
 * through Invoke and Set. Results are read back through the entity factories and services the
 * admin pages use. Several tests depend on the order of steps: an editor's saving handler runs
 * before the save, and an entity bean must hold the parent entity before a child row is filled in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI.WebControls;
using Core.BLL.Searching;
using Core.BLL.Searching.Index;
using Core.BLL.Searching.Searchers;
using Core.BLL.Searching.SearchResults;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Logging;
using Core.DBO.Entity.Media;
using Core.DBO.Entity.Notes;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.Subscriptions;
using Core.DBO.Service.Categories;
using Core.DBO.Service.Products;
using Core.DBO.Service.Subscriptions;
using Core.DBO.Static;
using Core.Tests.Shared;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.Grids;
using Core.Web.Admin.PageElements;
using Core.Web.Controls.ContentPages;
using Core.Web.Controls.Customers;
using Core.Web.Controls.Layout;
using Core.Web.Objects.Import;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using Core.Web.Services;
using norteNia.Core.Ajax;
using norteNia.Core.Commands.Progress;
using norteNia.Core.Config;
using norteNia.Core.Config.Sections;
using norteNia.Core.EventArguments;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using Xunit;
using Attribute = Core.DBO.Entity.Attributes.Attribute;
using DropDownList = Core.Web.Objects.Controls.DropDownList;

namespace Core.Web.Tests
{
    /// <summary>
    /// The jobs that the other job tests leave out: the dashboard, the search index's
    /// rebuild, categories, attributes, subscriptions, content pages and menus.
    /// </summary>
    public class MoreJobTests : ShopJobTests
    {
        public MoreJobTests(ShopDatabase database) : base(database)
        {
        }

        /// <summary>
        /// Checks two things. A media file saved through its editor appears on the dashboard's
        /// recently modified list with a link to it and a link to the administrator who added it.
        /// Notes can only be ticked or deleted by the administrator who wrote them.
        /// </summary>
        [Fact]
        public void DashboardShowsTheChangesEditorsLogAndEachAdministratorsOwnNotes()
        {
            // Two administrators are needed so the test can show that one cannot act on the
            // other's note.
            Administrator boss = NewAdministrator("dashboard");
            Administrator other = NewAdministrator("other-admin");
            // The login page only serves as the Page that the dashboard controls below read their
            // context from.
            Admin.Login page = new Admin.Login();
            Attach(page, Request("Admin/Default.aspx", "", boss.Account));

            // The media file editor's save is logged as the administrator's.
            MediaFileEditor editor = new MediaFileEditor { Entity = new MediaFile { Title = "Logo", FileName = "logo.png", SiteID = 1 } };
            // The saving and saved handlers wrap SaveEntity in the order the editor raises them;
            // the log record the dashboard reads is expected from this sequence.
            Invoke(editor, "MediaFileEditorEntitySaving", editor, new EventArgs<MediaFile>(editor.Entity));
            Assert.True(editor.SaveEntity().IsSuccess);
            Invoke(editor, "MediaFileEditorEntitySaved", editor, null);
            RecentlyModifiedLinks links = new RecentlyModifiedLinks { Page = page };
            // The private ActiveRecords getter is called by reflection, and its first record is
            // taken as the one the save above wrote.
            RecentlyModifiedItem item = new RecentlyModifiedItem { Record = ((List<LogRecord>)Invoke(links, "get_ActiveRecords"))[0] };
            Assert.Equal("<a href=\"http://127.0.0.1/admin/mediafiles/" + editor.Entity.MediaFileID + "/view.aspx\">Logo</a>", Invoke(item, "GetLink"));
            Assert.Equal("Added by <a href=\"http://127.0.0.1/admin/administrators/" + boss.AdministratorID + "/view.aspx\">dashboard</a>", Invoke(item, "GetActionDescription"));

            // Notes: added by one administrator, neither ticked nor deleted by another.
            Notes notes = new Notes();
            Set(notes, "NoteDescription", new Objects.Controls.TextBox { Text = "Call the supplier" });
            // AddItem reads the text from the NoteDescription box set above, so the box must be in
            // place before this call.
            Invoke(notes, "AddItem", new Dictionary<string, string>());
            // Assert.Single also proves AddItem wrote exactly one note for the boss's account.
            Note note = Assert.Single(Factory<Note>.Current.GetItems(Expression.Equal("Account.AccountID", boss.Account.AccountID)));
            Dictionary<string, string> index = new Dictionary<string, string> { { "index", note.NoteID.ToString() } };
            // Opens a request as the given account, then calls the private static handler named by
            // action with the note's index. The handler therefore sees that account as the current
            // user.
            Action<string, Account> act = (action, user) =>
            {
                Request("Admin/Default.aspx", "", user);
                typeof(Notes).GetMethod(action, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { index });
            };
            // The other administrator's tick and delete must both leave the note as it was; the
            // asserts after them check this.
            act("CheckItem", other.Account);
            act("DeleteItem", other.Account);
            Assert.False(Factory<Note>.Current.GetByID(note.NoteID).IsDone);
            act("CheckItem", boss.Account);
            Assert.True(Factory<Note>.Current.GetByID(note.NoteID).IsDone);
            act("DeleteItem", boss.Account);
            Assert.Null(Factory<Note>.Current.GetByID(note.NoteID));
        }

        /// <summary>
        /// Runs an all-words search ordered by relevance and returns the hits as an array, so the
        /// tests can use Assert.Single and Assert.Contains on them.
        /// </summary>
        private static SearchResult[] Search(string words)
        {
            LuceneEntitiesSearcher searcher = new LuceneEntitiesSearcher();
            searcher.SearchDocuments(new SearchRequest { AllWordsString = words }, SearchResultsOrder.Relevance, false);
            return searcher.SearchResults.ToArray();
        }

        /// <summary>
        /// Empties the search index, runs both reindex commands the way the import page queues
        /// them, and expects the product and a content page to be searchable again.
        /// </summary>
        [Fact]
        public void ReindexingPutsTheProductsAndContentPagesBackIntoTheSearchIndex()
        {
            Product kettle = NewProduct("reindexed", 10m);
            // Clearing first means any hit found later can only have come from the reindex
            // commands.
            new CoreSearchIndex().Clear();
            // The commands open their own connection, from the site's connection string.
            typeof(DatabaseConfiguration).GetField("connectionString", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(ConfigurationContainer.Current.Database, ShopDatabase.ConnectionString);

            // As the import page's Reindex action runs them, one after another.
            ProgressCommandManager manager = new ProgressCommandManager();
            // The manager runs queued commands in the order they were added, one per
            // ExecuteNextCommandInQueue call; two calls therefore run both commands.
            manager.AddCommandToQueue(new ProductReindexCommand());
            manager.AddCommandToQueue(new ContentPageReindexCommand());
            Assert.True(manager.ExecuteNextCommandInQueue().IsSuccess);
            Assert.True(manager.ExecuteNextCommandInQueue().IsSuccess);

            Request("Admin/Products/import.aspx", "", null);
            // The search for the product's unique word must return exactly that product.
            Assert.Equal(kettle.ProductID, Assert.Single(Search("reindexed")).Item.ID);
            // The word privacy is expected to come from one of the shop's seeded content pages,
            // and that page must come back as a content-page hit.
            Assert.Contains(Search("privacy"), r => r.EntityType == EntityType.ContentPage);
        }

        /// <summary>
        /// Builds one enabled root category with three children, then uses the tree service to
        /// check the root level and reorder the children.
        /// </summary>
        [Fact]
        public void CategoryTreeListsTheSubcategoriesOfALevelAndReordersThem()
        {
            Category kitchen = new Category { Name = "Kitchen", Url = "tree-kitchen", Enabled = true, SiteID = 1 };
            Assert.True(kitchen.Save().IsSuccess);
            Category[] level = new[] { "Pans", "Pots", "Cups" }.Select(name => new Category { Name = name, Url = name, ParentCategory = kitchen, SiteID = 1 }).ToArray();
            Assert.All(level, category => Assert.True(category.Save().IsSuccess));

            // The service that the categories' tree (CategoryReorderTree) registers for its requests.
            ITreeService tree = CategoryService.Instance;
            // GetLevel(null) returns the root level; the kitchen node must report children because
            // of the three saved under it.
            Assert.True(tree.GetLevel(null).Single(node => node.ID == kitchen.CategoryID).HasChildren);
            // Reorder takes the IDs in their new order: Cups, Pans, Pots. Reading the level back
            // must return the titles in exactly that order.
            Assert.True(tree.Reorder(new List<int> { level[2].CategoryID.Value, level[0].CategoryID.Value, level[1].CategoryID.Value }).IsSuccess);
            Assert.Equal(new[] { "Cups", "Pans", "Pots" }, tree.GetLevel(kitchen.CategoryID).Select(node => node.Title));
        }

        /// <summary>
        /// Saves a value of one attribute, adds two values of a second attribute under it through
        /// the values grid, and reads them back through the storefront's values service.
        /// </summary>
        [Fact]
        public void ValuesServiceOffersTheValuesTheAttributesValuesPageAddedUnderTheParentValue()
        {
            Attribute type = new Attribute();
            Attribute size = new Attribute();
            // Edit goes through the attribute editor. Each triple of arguments names the editor's
            // field, the entity property and the typed value.
            Edit<AttributeEditor, Attribute>(type, "Name", "Name", "Type");
            Edit<AttributeEditor, Attribute>(size, "Name", "Name", "Size");
            AttributeValue kettle = new AttributeValue { AttributeID = type.AttributeID, Value = "Kettle" };
            Assert.True(kettle.Save().IsSuccess);

            // The values page of the size attribute: its grid's new rows belong to the attribute.
            Global.EntityStorage.GetBean<Attribute>().CurrentItem = size;
            AttributeValue[] rows = { new AttributeValue { Value = "Small", ParentValue = kettle }, new AttributeValue { Value = "Large", ParentValue = kettle } };
            foreach (AttributeValue row in rows)
            {
                new AttributeValueGridView().SetExtendedValues(row);
                Assert.True(row.Save().IsSuccess);
            }

            // The storefront's filter asks for the sizes of a kettle.
            Assert.Equal(string.Format("[{{\"Key\":\"{1}\",\"Value\":\"Large\"}},{{\"Key\":\"{0}\",\"Value\":\"Small\"}}]", rows[0].AttributeValueID, rows[1].AttributeValueID),
                Call(new AttributeValuesService(), "request=GetItems&attributeID=" + size.AttributeID + "&parentValue=" + kettle.AttributeValueID, null));
        }

        /// <summary>
        /// The offer editor must tie its new offer to the subscription held in the page's entity
        /// bean and create a subscription-type product for it.
        /// </summary>
        [Fact]
        public void SubscriptionOfferEditorMakesASubscriptionProductOfTheSubscriptionOnThePage()
        {
            Subscription club = new Subscription();
            // Saving through the editor leaves the club as the current subscription, and the offer
            // editor below picks it up from there.
            Edit<SubscriptionEditor, Subscription>(club, "Title", "Title", "Tea club");
            // The offer is added on the subscription's page, whose entity bean holds the subscription.
            SubscriptionOffer offer = new SubscriptionOffer { Product = new Product() };
            // Each triple is a field, a property path and a value, so the title and price are set
            // on the offer's new product, not on the offer.
            Edit<SubscriptionOfferEditor, SubscriptionOffer>(offer, "Title", "Product.Title", "Tea & Biscuits Box!", "Length", "Length", "30", "Price", "Product.Price", "12.50");

            SubscriptionOffer saved = Factory<SubscriptionOffer>.Current.GetByID(offer.SubscriptionOfferID);
            Assert.Equal(club.SubscriptionID, saved.Subscription.SubscriptionID);
            Assert.Equal(30, saved.Length);
            // The URL is derived from the title: the spaced ampersand becomes -and-, the remaining
            // space becomes an underscore, and the exclamation mark becomes an underscore too. So
            // Tea & Biscuits Box! gives tea-and-biscuits_box_.
            Product product = ProductService.Instance.GetByUrl("tea-and-biscuits_box_");
            Assert.Equal(saved.Product.ProductID, product.ProductID);
            Assert.Equal((int)ProductTypes.Subscription, product.ProductType.ProductTypeID);
            // Subscription products are expected to keep a constant stock level, so buying one
            // never runs them out.
            Assert.True(product.ConstantStockLevel);
        }

        /// <summary>
        /// Follows a subscription from the storefront choice through the basket and order to
        /// dispatch, where it becomes active for the length of the offer.
        /// </summary>
        [Fact]
        public void ChosenSubscriptionOfferIsBoughtThroughTheBasketAndStartsOnDispatch()
        {
            Customer customer = NewCustomer("subscriber");
            Subscription club = new Subscription { Title = "Coffee club" };
            Assert.True(club.Save().IsSuccess);
            SubscriptionOffer offer = new SubscriptionOffer { Subscription = club, Length = 30, Product = NewProduct("coffee-month", 9m, ProductTypes.Subscription) };
            Assert.True(offer.Save().IsSuccess);

            // The choice on ChooseSubscription.aspx goes into the basket, then on to the payment.
            ChooseSubscription page = new ChooseSubscription();
            Attach(page, Request("ChooseSubscription.aspx", "", customer.Account));
            SubscriptionSelection selection = new SubscriptionSelection { Page = page };
            DropDownList offers = new DropDownList();
            // The drop-down holds only this offer, so its value is the offer's ID and it is the
            // one the handler reads as chosen.
            offers.Items.Add(new ListItem("A month", offer.SubscriptionOfferID.ToString()));
            Set(selection, "SubscriptionOfferField", offers);
            // Saving the choice must put the offer's product in the basket and redirect to the
            // payment method step.
            Invoke(selection, "SaveHandler", null, EventArgs.Empty);
            Assert.Equal(UrlBuilder.GetSelectPaymentMethodUrl(), page.Response.RedirectLocation);

            BasketStorage.Instance.PaymentMethod = PaymentTypes.Invoice;
            Assert.True(BasketStorage.Instance.SaveAll().IsSuccess);
            // Once the order is saved the subscription exists but is only pending; it becomes
            // active when the order is dispatched.
            Assert.Single(CustomerSubscriptionsService.Instance.GetPendingSubscriptions(customer));
            new OrderDispatcher().DispatchOrder(Factory<PaymentOrder>.Current.GetByID(BasketStorage.Instance.Order.PaymentOrderID));
            CustomerSubscription active = Assert.Single(CustomerSubscriptionsService.Instance.GetActiveSubscriptions(customer));
            Assert.Equal(club.SubscriptionID, active.Subscription.SubscriptionID);
            // An offer of 30 days gives an expiry about 30 days from now; rounding absorbs the
            // seconds that pass while the test runs.
            Assert.Equal(30, Math.Round((active.ExpiryDate.Value - DateTime.Now).TotalDays));
        }

        /// <summary>
        /// Checks that the main menu lists the content page links, that a content page is found by
        /// the URL in its query string or gives 404, and that the footer shows its own page
        /// unlinked.
        /// </summary>
        [Fact]
        public void MenusLinkTheContentPagesThatTheirAddressesOpen()
        {
            // The main menu's script asks the service for its entries.
            string menu = Call(new MenuService(), "request=GetMainMenu", null);
            // Only the start of the JSON is compared, so later entries can change without breaking
            // this check.
            Assert.StartsWith("[{\"Url\":\"http://127.0.0.1/content/about-us.aspx\",\"Title\":\"About us\"", menu);

            // content/<url>.aspx is rewritten to StaticPage.aspx?contentPageUrl=<url>.
            Request("StaticPage.aspx", "contentPageUrl=about-us", null);
            // The header About Us comes from the stored page, unlike the menu title About us.
            Assert.Equal("About Us", new ContentPageDetails().ContentPage.Header);
            Request("StaticPage.aspx", "contentPageUrl=nowhere", null);
            // OnLoad is called by reflection, so the HttpException it raises for an unknown page
            // arrives wrapped in TargetInvocationException.
            TargetInvocationException missing = Assert.Throws<TargetInvocationException>(() => Invoke(new ContentPageDetails(), "OnLoad", EventArgs.Empty));
            Assert.Equal(404, ((HttpException)missing.InnerException).GetHttpCode());

            // The footer links every entry but the page's own.
            Request("ContactUs.aspx", "", null);
            FooterMenu footer = new FooterMenu();
            // On the contact page, the Contact entry is plain text and the other entries are
            // links.
            Assert.Equal("Contact us", Invoke(footer, "GetItem", MenuEntry.Contact));
            Assert.Equal("<a href=\"http://127.0.0.1/content/about-us.aspx\">About us</a>", Invoke(footer, "GetItem", MenuEntry.About));
        }
    }
}
