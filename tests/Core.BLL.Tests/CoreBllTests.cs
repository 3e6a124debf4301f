/*
 * Runs the shop's business-logic services against a shared database fixture and a throwaway Lucene
 * index: product comparison summaries, category discounts, currency conversion, Lucene search,
 * merged entity search and keyword-featured search. The static constructor runs once, before any
 * test, and sets the index folder and the indexer registration that saving a product relies on.
 * xUnit builds a new instance for each test, so the constructor reconnects the fixture database
 * before every test and Dispose empties the index after it. Most tests save their entities and
 * assert that each Save() succeeds before calling the service under test, so a failed setup is
 * reported where it happens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.BLL.Comparing;
using Core.BLL.Currency;
using Core.BLL.Searching;
using Core.BLL.Searching.Index;
using Core.BLL.Searching.Searchers;
using Core.BLL.Searching.SearchResults;
using Core.DBO.Entity;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.AutoCompletionKeywords;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Currencies;
using Core.DBO.Entity.Discount;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Discount;
using Core.DBO.Static;
using Core.Tests.Shared;
using norteNia.Core.IoC;
using norteNia.Core.Search;
using norteNia.Integration.Lucene.Index;
using norteNia.DAL.Common;
using norteNia.Integration.Lucene.Utility;
using Unity;
using Xunit;
using Attribute = Core.DBO.Entity.Attributes.Attribute;

namespace Core.BLL.Tests
{
    using Currency = Core.DBO.Entity.Currencies.Currency;

    /// <summary>
    /// One ShopDatabase is shared by every test in the class, so rows saved by one test remain for
    /// the others; the tests therefore use distinct URLs, codes and names.
    /// </summary>
    public class CoreBllTests : IClassFixture<ShopDatabase>, IDisposable
    {
        /// <summary>
        /// As the site registers them at start-up: saved products are indexed into a fresh folder.
        /// </summary>
        static CoreBllTests()
        {
            // A GUID in "N" format (32 hex digits, no hyphens) gives each run its own index
            // folder, so documents left by an earlier run cannot appear in these results.
            IndexPath.IndexDirectoryName = "index-" + Guid.NewGuid().ToString("N");
            IoC.Container.RegisterType<ISearchableItem, DefaultSearchableItem>();
            IoC.Container.RegisterFactory<ISeacrhIndexer<ISearchableItem>>(c => new LuceneIndexer<ISearchableItem>
            {
                DocumentConverter = new CoreDocumentConverter(),
                SearchIndex = new CoreSearchIndex()
            });
        }

        public CoreBllTests(ShopDatabase database)
        {
            // Runs before every test, because xUnit creates a new instance of the class for each
            // one.
            database.Connect();
        }

        public void Dispose()
        {
            // Clearing after each test keeps products indexed by one test out of another's
            // results; the Lucene test expects a single hit for "kettle", which products saved
            // elsewhere, such as "Red kettle", would otherwise break.
            new CoreSearchIndex().Clear();
        }

        private static Product NewProduct(string url, string title, string summary)
        {
            // Url and Reference take the same caller-given value, so each product can be looked up
            // by the URL the test passed; Price is fixed because no test here depends on it.
            Product product = new Product { Title = title, Url = url, Reference = url, Summary = summary, Price = 9.5m };
            Assert.True(product.Save().IsSuccess);
            return product;
        }

        [Fact]
        public void ProductComparerLinesUpTheAttributesOfTheComparedProducts()
        {
            // The kettle gets Power and Colour, the toaster only Colour, so the Colour line must
            // hold both products and the Power line only the kettle.
            Product kettle = NewProduct("kettle", "Kettle", "A kettle");
            Product toaster = NewProduct("toaster", "Toaster", "A toaster");
            Attribute power = new Attribute { Name = "Power" };
            Attribute colour = new Attribute { Name = "Colour" };
            power.Save();
            colour.Save();
            AttributeValue red = new AttributeValue { AttributeID = colour.AttributeID, Value = "Red" };
            AttributeValue watts = new AttributeValue { AttributeID = power.AttributeID, Value = "2 kW" };
            red.Save();
            watts.Save();
            foreach (ProductAttribute link in new[]
            {
                new ProductAttribute { Product = kettle, Attribute = power, SelectedValue = watts },
                new ProductAttribute { Product = kettle, Attribute = colour, SelectedValue = red },
                new ProductAttribute { Product = toaster, Attribute = colour, SelectedValue = red }
            })
            {
                Assert.True(link.Save().IsSuccess);
            }

            ProductComparer comparer = new ProductComparer();
            // The URLs are passed out of order on purpose: the asserts below sort or look up by
            // URL rather than relying on input order.
            ProductCompareSummary summary = comparer.BuildSummary(new[] { "toaster", "kettle" });

            // Both products, one line per attribute in name order, a value per product URL.
            Assert.Equal(new[] { "kettle", "toaster" }, summary.Products.Select(p => p.Url).OrderBy(u => u));
            // Lines come in attribute name order, so "Colour" precedes "Power" whatever order the
            // links were saved in.
            Assert.Equal(new[] { "Colour", "Power" }, summary.Lines.Select(l => l.Attribute.Name));
            Assert.Equal(new[] { "kettle", "toaster" }, summary.Lines[0].Values.Keys.OrderBy(u => u));
            Assert.Equal("Red", summary.Lines[0].Values["toaster"].Value);
            // The Power line has exactly one entry, the kettle's, because the toaster has no Power
            // attribute.
            Assert.Equal("2 kW", Assert.Single(summary.Lines[1].Values).Value.Value);

            // The same products in another order keep the summary; another set builds a new one.
            Assert.Same(summary, comparer.UpdateSummary(summary, new[] { "kettle", "toaster", "kettle" }));
            // The call just above repeated "kettle" and still got the same summary back, so
            // duplicates do not count as a different set; dropping the toaster does.
            ProductCompareSummary single = comparer.UpdateSummary(summary, new[] { "kettle" });
            Assert.NotSame(summary, single);
            Assert.Single(single.Products);
        }

        [Fact]
        public void CategoryDiscountOfAProductIsFoundThroughTheProductsCategory()
        {
            Product kettle = NewProduct("discount-kettle", "Kettle", "A kettle");
            Category kitchen = new Category { Name = "Discount kitchen", Url = "discount-kitchen", Enabled = true };
            Assert.True(kitchen.Save().IsSuccess);
            Assert.True(new ProductCategory { Product = kettle, Category = kitchen }.Save().IsSuccess);
            // The type is given only by its ID, taken from the enum value; the test checks how the
            // discount is found, not the amount it applies.
            DiscountCode code = new DiscountCode { Code = "KITCHEN10", Amount = 10m, DiscountType = new DiscountType { DiscountTypeID = (int)DiscountTypes.Percent } };
            Assert.True(code.Save().IsSuccess);
            Assert.True(new DiscountCodeCategory { DiscountCode = code, Category = kitchen }.Save().IsSuccess);

            // Nothing links the code to the kettle directly: the lookup must go from the product
            // to its category and from that category to the code.
            DiscountCodeCategory found = DiscountCodeCategoryService.Instance.GetDiscountForProduct("KITCHEN10", kettle.ProductID.Value);
            Assert.Equal(kitchen.CategoryID, found.Category.CategoryID);
            // An unknown code finds no category link and yields null rather than throwing.
            Assert.Null(DiscountCodeCategoryService.Instance.GetDiscountForProduct("OTHER", kettle.ProductID.Value));
        }

        [Fact]
        public void CoreCurrencyConverterMultipliesByTheRateOfThePairOnly()
        {
            // Made-up codes keep these currencies apart from any others in the shared database.
            Currency source = new Currency { CurrencyCode = "AAA", Name = "A" };
            Currency target = new Currency { CurrencyCode = "BBB", Name = "B" };
            Assert.True(source.Save().IsSuccess);
            Assert.True(target.Save().IsSuccess);
            // The rate is inserted in one direction only, AAA to BBB at 1.5; the reverse pair is
            // deliberately left without a row.
            Database.Current.ExecuteNonQuery(string.Format(
                "insert into [CurrencyRates] ([SourceCurrencyID], [DestinationCurrencyID], [ExchangeRate], [LastUpdateTime], [RateUpdateTypeID], [IsDebugObject]) values ({0}, {1}, 1.5, '2024-01-01 00:00:00', 2, 0)",
                source.CurrencyID, target.CurrencyID));

            CoreCurrencyConverter converter = new CoreCurrencyConverter();
            Assert.True(converter.IsConvertable(source, target));
            // 10 × 1.5 = 15.
            Assert.Equal(15m, converter.Convert(10m, source, target));
            // A null amount converts to 0, not null.
            Assert.Equal(0m, converter.Convert(null, source, target));

            // No rate the other way: the amount stays as it is.
            Assert.False(converter.IsConvertable(target, source));
            // With no BBB to AAA rate the amount is returned unchanged: 10 stays 10.
            Assert.Equal(10m, converter.Convert(10m, target, source));
        }

        [Fact]
        public void LuceneSearcherFindsIndexedProductsByTheirWordsUntilRemoved()
        {
            CoreSearchIndex index = new CoreSearchIndex();
            CoreDocumentConverter converter = new CoreDocumentConverter();
            // These products are never saved; fixed IDs 41 and 42 let the asserts identify hits,
            // and the documents go straight into the index.
            Product kettle = new Product { ProductID = 41, Title = "Steel kettle", Url = "steel-kettle", Summary = "Boils water", Price = 20m, ImageName = "kettle.png" };
            Product toaster = new Product { ProductID = 42, Title = "Toaster", Url = "toaster", Summary = "Toasts bread, not water", Price = 30m, ImageName = "toaster.png" };
            index.AddDocuments(new[] { converter.GetDocument(kettle), converter.GetDocument(toaster) });

            LuceneEntitiesSearcher searcher = new LuceneEntitiesSearcher();
            // Only the kettle's title contains "kettle", so exactly one hit is expected.
            searcher.SearchDocuments(new SearchRequest { AllWordsString = "kettle" }, SearchResultsOrder.Relevance, false);
            SearchResult found = Assert.Single(searcher.SearchResults);
            Assert.Equal(EntityType.Product, found.EntityType);
            Assert.Equal(41, found.Item.ID);
            Assert.Equal("Steel kettle", found.Item.Title);
            Assert.Equal("kettle.png", found.Item.ImageName);
            Assert.False(found.IsFeatured);
            // The relevance percentage must fall between 1 and 100 for a real hit.
            Assert.InRange(found.PercentRelevance.Value, 1, 100);

            // Any of the words, less the excluded ones; other entity types find nothing.
            searcher.SearchDocuments(new SearchRequest { LeastOneWordString = "water" }, SearchResultsOrder.Title, false);
            // Both summaries contain "water"; ordering by title puts "Steel kettle" before
            // "Toaster".
            Assert.Equal(new[] { "Steel kettle", "Toaster" }, searcher.SearchResults.Select(r => r.Item.Title));
            searcher.SearchDocuments(new SearchRequest { LeastOneWordString = "water", WithoutWordString = "bread" }, SearchResultsOrder.Relevance, false);
            // The toaster's summary contains "bread", so excluding that word leaves only product
            // 41.
            Assert.Equal(41, Assert.Single(searcher.SearchResults).Item.ID);
            searcher.SearchDocuments(new SearchRequest { LeastOneWordString = "water", EntitySearchType = EntityType.Category }, SearchResultsOrder.Relevance, false);
            // Both indexed documents are products, so limiting the search to categories returns
            // none.
            Assert.Empty(searcher.SearchResults);

            // A removed product is no longer found.
            index.RemoveDocument(converter.GetDocument(kettle));
            searcher.SearchDocuments(new SearchRequest { AllWordsString = "kettle" }, SearchResultsOrder.Relevance, false);
            // After removal the same query that found the kettle earlier now returns nothing.
            Assert.Empty(searcher.SearchResults);
        }

        /// <summary>
        /// A sub-searcher that returns the same results whatever it is asked.
        /// </summary>
        private class FixedSearcher : ISimpleEntitySearcher
        {
            public List<SearchResult> SearchResults { get; set; }

            /// <summary>
            /// The request and order are ignored, so SearchResults keeps whatever the test assigned
            /// and the merging and sorting in EntitySearcher are all that the asserts measure.
            /// </summary>
            public void SearchDocuments(SearchRequest request, SearchResultsOrder searchResultsOrder, bool sortReversed) { }
        }

        private static SearchResult Hit(int id, string title, float relevance, bool featured)
        {
            // Builds a product result with the given relevance and featured flag, with no index or
            // database behind it.
            return new SearchResult { EntityType = EntityType.Product, Item = new DefaultSearchableItem { ID = id, Title = title }, Relevance = relevance, IsFeatured = featured };
        }

        [Fact]
        public void EntitySearcherGivesTheMergedResultsInTheRequestedOrder()
        {
            // An empty filter list means no result is dropped, so all three hits from the two
            // sub-searchers should appear.
            EntitySearcher searcher = new EntitySearcher
            {
                IndexedEntitiesSearcher = new FixedSearcher { SearchResults = new List<SearchResult> { Hit(2, "Toaster", 0.9f, false), Hit(1, "Kettle", 0.2f, false) } },
                FeaturedEntitiesSearcher = new FixedSearcher { SearchResults = new List<SearchResult> { Hit(3, "Apron", 1f, true) } },
                Filters = new List<ISearchFilter>()
            };
            SearchRequest request = new SearchRequest { AllWordsString = "kitchen" };

            searcher.SearchDocuments(request, SearchResultsOrder.Title, false);
            // By title ascending: Apron, Kettle, Toaster.
            Assert.Equal(new[] { "Apron", "Kettle", "Toaster" }, searcher.SearchResults.Select(r => r.Item.Title));
            // Most relevant first: featured results lead.
            searcher.SearchDocuments(request, SearchResultsOrder.Relevance, true);
            // Reversed relevance gives 1.0, 0.9, 0.2; Apron is both featured and most relevant, so
            // this case alone does not show which of the two puts it first.
            Assert.Equal(new[] { "Apron", "Toaster", "Kettle" }, searcher.SearchResults.Select(r => r.Item.Title));
        }

        [Fact]
        public void FeaturedSearcherFindsTheProductOfEveryKeywordTypedWithCommasOrTwice()
        {
            // The product's own title also contains "red"; the asserts expect a single hit either
            // way.
            Product kettle = NewProduct("red-kettle", "Red kettle", "A red kettle");
            foreach (string text in new[] { "red", "steel" })
            {
                AutoCompletionKeyword keyword = new AutoCompletionKeyword { Text = text, Enabled = true };
                Assert.True(keyword.Save().IsSuccess);
                // Both keywords point to the same kettle, so a query matching both could produce
                // the kettle twice.
                Assert.True(new AutoCompletedProduct { Product = kettle, AutoCompletionKeyword = keyword }.Save().IsSuccess);
            }

            FeaturedEntitiesSearcher searcher = new FeaturedEntitiesSearcher();
            foreach (string words in new[] { "red, steel", "red red" })
            {
                // "red, steel" tests comma-separated words and "red red" a repeated word; each
                // must give the kettle once, not once per matching keyword.
                searcher.SearchDocuments(new SearchRequest { AllWordsString = words }, SearchResultsOrder.Relevance, false);
                Assert.Equal(kettle.ProductID, Assert.Single(searcher.SearchResults).Item.ID);
            }
        }
    }
}
