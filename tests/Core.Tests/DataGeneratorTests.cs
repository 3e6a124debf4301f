/*
 * Runs the sample data generator on the shared shop database and checks what it writes: the
 * category tree, attributes with values and category links, products with types, categories,
 * attribute values and images, and the entries in the Lucene search index. It also checks that a
 * second run adds nothing and that a failing step comes back as an error result. Each class gets
 * its own index directory name and temporary image directory. The constructor registers the
 * searchable item type and the indexer in the IoC container before the generator runs, and Dispose
 * clears the index and deletes the images.
 */
using System;
using System.IO;
using System.Linq;
using Core.BLL.Searching;
using Core.BLL.Searching.Index;
using Core.BLL.Searching.Searchers;
using Core.BLL.Searching.SearchResults;
using Core.DBO.Entity;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Attributes;
using Core.DBO.Service.Categories;
using Core.DBO.Service.Products;
using Core.DBO.Static;
using Core.Tests.Shared;
using Core.Utility.DataGeneration;
using norteNia.Core.IoC;
using norteNia.Core.Search;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;
using norteNia.DAL.Queries.Expressions;
using norteNia.Integration.Lucene.Index;
using norteNia.Integration.Lucene.Utility;
using Unity;
using Xunit;

// Each class fixture builds the shop database in the same file, so the classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Core.Tests
{
    public class DataGeneratorTests : IClassFixture<ShopDatabase>, IDisposable
    {
        static DataGeneratorTests()
        {
            // This is set once per class load, before any indexer is resolved, so every test here
            // writes to an index directory whose name no other run shares.
            IndexPath.IndexDirectoryName = "index-" + Guid.NewGuid().ToString("N");
        }

        private readonly string images = Path.Combine(Path.GetTempPath(), "product-images-" + Guid.NewGuid().ToString("N"));

        public DataGeneratorTests(ShopDatabase database)
        {
            // Connects on the thread that runs this test before the generator or the services
            // touch the database.
            database.Connect();
            // As the site registers them at start-up.
            IoC.Container.RegisterType<ISearchableItem, DefaultSearchableItem>();
            // This is a factory registration, so each resolve builds a new indexer wired to the
            // core document converter and search index.
            IoC.Container.RegisterFactory<ISeacrhIndexer<ISearchableItem>>(c => new LuceneIndexer<ISearchableItem>
            {
                DocumentConverter = new CoreDocumentConverter(),
                SearchIndex = new CoreSearchIndex()
            });
            Directory.CreateDirectory(images);
        }

        public void Dispose()
        {
            // Empties the index the generator filled, so the next test class does not find these
            // documents. The database file itself is removed by the fixture.
            new CoreSearchIndex().Clear();
            Directory.Delete(images, true);
        }

        private static SearchResult[] Search(string words)
        {
            LuceneEntitiesSearcher searcher = new LuceneEntitiesSearcher();
            // Asks for documents containing all the given words, ordered by relevance, and returns
            // every result found.
            searcher.SearchDocuments(new SearchRequest { AllWordsString = words }, SearchResultsOrder.Relevance, false);
            return searcher.SearchResults.ToArray();
        }

        [Fact]
        public void GeneratingAllFillsAFreshShopWithSearchableSampleDataOnce()
        {
            // Empty files are enough here. The assertions below expect a.png on the kettle and
            // b.jpg on TS-200, and readme.txt on no product.
            File.WriteAllText(Path.Combine(images, "b.jpg"), "");
            File.WriteAllText(Path.Combine(images, "a.png"), "");
            File.WriteAllText(Path.Combine(images, "readme.txt"), "");
            GeneratorSettings settings = new GeneratorSettings { ProductImagesDirectory = images };
            Assert.True(new DataGenerator(GeneratorOptions.All, settings).Execute().IsSuccess);

            // A category tree, attributes with values offered as filters of their categories.
            Assert.Equal("Kitchen", CategoryService.Instance.GetUniqueResult(Expression.Equal("Url", "cookware")).ParentCategory.Name);
            Core.DBO.Entity.Attributes.Attribute colour = AttributeService.Instance.GetUniqueResult(Expression.Equal("Name", "Colour"));
            Assert.True(colour.IsCustomerAttribute);
            // Colour is expected to have three values and to be offered as a filter in two
            // categories.
            Assert.Equal(3, AttributeValueService.Instance.GetCount(Expression.Equal("AttributeID", colour.AttributeID)));
            Assert.Equal(2, Factory<AttributeCategory>.Current.GetCount(Expression.Equal("Attribute.AttributeID", colour.AttributeID)));

            // Products with their type, categories, attribute values and the directory's images in turn.
            Product kettle = ProductService.Instance.GetByReference("KT-100");
            Assert.Equal("Steel Kettle", kettle.Title);
            Assert.True(kettle.IsInventory);
            Assert.Equal("Small Appliances", Assert.Single(CategoryService.Instance.GetProductCategories(kettle.ProductID, true)).Name);
            // The product's attributes come back in this order: Colour, then Material.
            Assert.Equal(new[] { "Colour", "Material" }, AttributeService.Instance.GetProductAttributes(kettle).Select(a => a.Name));
            Assert.Equal("a.png", kettle.ImageName);
            Assert.Equal("b.jpg", ProductService.Instance.GetByReference("TS-200").ImageName);
            Assert.True(ProductService.Instance.GetByReference("EB-500").IsDigital);

            // Products, categories and the create script's content pages are in the search index.
            SearchResult found = Assert.Single(Search("kettle"));
            Assert.Equal(EntityType.Product, found.EntityType);
            Assert.Equal(kettle.ProductID, found.Item.ID);
            Assert.Equal(EntityType.Category, Assert.Single(Search("cookware"), r => r.Item.Title == "Cookware").EntityType);
            Assert.Contains(Search("privacy"), r => r.EntityType == EntityType.ContentPage);

            // Running again (as the setup's undo does) adds nothing twice.
            int products = ProductService.Instance.GetAll().Count;
            // The second run has no image directory. Counting products before and after shows that
            // already existing sample data is not inserted again.
            Assert.True(new DataGenerator(GeneratorOptions.All, new GeneratorSettings()).Execute().IsSuccess);
            Assert.Equal(products, ProductService.Instance.GetAll().Count);
            // A single hit shows the index holds no second document for the kettle either.
            Assert.Single(Search("kettle"));

            // A failing step gives an error result with a message.
            Database.Current.Disconnect();
            // With the connection closed, even the index step alone fails. Execute reports this
            // through the result's success flag and description instead of throwing.
            var failed = new DataGenerator(GeneratorOptions.Indexes, new GeneratorSettings()).Execute();
            Assert.False(failed.IsSuccess);
            Assert.NotEmpty(failed.Description);
        }
    }
}
