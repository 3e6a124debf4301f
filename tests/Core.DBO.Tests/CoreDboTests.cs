using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Attributes.Validation;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Products.Validation;
using Core.DBO.Service.Products;
using norteNia.Core.Commands;
using norteNia.Core.Config;
using norteNia.Core.Config.Sections;
using norteNia.Core.Config.Xml;
using norteNia.DAL.Adapters;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Commands;
using norteNia.DAL.Common;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using Xunit;
using Attribute = Core.DBO.Entity.Attributes.Attribute;

namespace Core.DBO.Tests
{
    /// <summary>
    /// In-memory stand-in for the stored attributes, read by ID as the validator does; it becomes
    /// Factory&lt;Attribute&gt;.Current when made.
    /// </summary>
    public class AttributeStore : Factory<Attribute>
    {
        public readonly Dictionary<int, Attribute> Rows = new Dictionary<int, Attribute>();

        public AttributeStore()
        {
            Current = this;
        }

        public override Attribute GetByID(int? id)
        {
            Attribute result;
            return id.HasValue && Rows.TryGetValue(id.Value, out result) ? result : null;
        }
    }

    /// <summary>
    /// Answers product counts with a fixed number and keeps the criterion; it becomes
    /// Factory&lt;Product&gt;.Current when made.
    /// </summary>
    public class ProductCounter : Factory<Product>
    {
        public int Answer;
        public ICriterion LastCriterion;

        public ProductCounter()
        {
            Current = this;
        }

        public override int GetCount(ICriterion criterion)
        {
            LastCriterion = criterion;
            return Answer;
        }
    }

    public class CoreDboTests
    {
        /// <summary>
        /// The test host's config file is not read under Mono: the mappings only need a database
        /// section (no factory, no performance log), set directly as the DAL tests do.
        /// </summary>
        static CoreDboTests()
        {
            typeof(ConfigurationContainer)
                .GetField("current", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, new ConfigurationContainer(null, new DatabaseConfiguration(new DatabaseXmlNode()), null, null, null, null));
        }

        private static readonly DefaultSqlAdapter adapter = new DefaultSqlAdapter { FormatProvider = DataBaseFormatProvider.Current };

        private static string ProductWhereSql(ICriterion criterion)
        {
            SelectQuery query = new SelectQuery(true);
            query.AddColumn("ProductID");
            query.Where = criterion;
            return query.GenrateSql(adapter, EntityInfo<Product>.Current);
        }

        private static Attribute Attr(int id, int? parentID)
        {
            return new Attribute
            {
                AttributeID = id,
                Name = "A" + id,
                ParentAttribute = parentID.HasValue ? new Attribute { AttributeID = parentID } : null
            };
        }

        [Fact]
        public void CyclicDependencyValidatorFollowsStoredParentChain()
        {
            // 1 -> 2 -> 3 ends; 4 -> 5 -> 4 loops; 6 -> 99 points to a missing row.
            AttributeStore store = new AttributeStore();
            foreach (Attribute a in new[] { Attr(1, 2), Attr(2, 3), Attr(3, null), Attr(4, 5), Attr(5, 4), Attr(6, 99) })
            {
                store.Rows[a.AttributeID.Value] = a;
            }
            AttributeCyclicDependencyValidator validator = new AttributeCyclicDependencyValidator();
            Attribute edited = new Attribute { Name = "edited" };

            Assert.True(validator.Validate(Attr(1, 2), edited).IsValid);
            Assert.False(validator.Validate(Attr(4, 5), edited).IsValid);
            Assert.True(validator.Validate(Attr(6, 99), edited).IsValid);
            Assert.True(validator.Validate(null, edited).IsValid);
        }

        [Fact]
        public void ReferenceUniqueCheckerTrimsAndLeavesTheProductItselfOut()
        {
            ProductCounter counter = new ProductCounter();
            ReferenceUniqueChecker checker = new ReferenceUniqueChecker();

            // No reference: unique without a query.
            Assert.True(checker.IsUnique(new Product(), "", "Reference"));
            Assert.Null(counter.LastCriterion);

            // A new product is checked against every product.
            counter.Answer = 1;
            Assert.False(checker.IsUnique(new Product(), " A1 ", "Reference"));
            Assert.Equal(ProductWhereSql(Expression.Equal("Reference", "A1")), ProductWhereSql(counter.LastCriterion));

            // A stored product is not compared with itself.
            counter.Answer = 0;
            Assert.True(checker.IsUnique(new Product { ProductID = 5 }, "A1", "Reference"));
            Assert.Equal(
                ProductWhereSql(Expression.And(Expression.Equal("Reference", "A1"), Expression.NotEqual("ProductID", 5))),
                ProductWhereSql(counter.LastCriterion));
        }

        [Fact]
        public void ProductFilterCriteriaMatchCategoryAndEveryAttributeValue()
        {
            ProductService service = ProductService.Instance;

            // No attribute values: no filter at all.
            Assert.Null(service.FilteredProductsCondition(null));

            string sql = ProductWhereSql(service.BuildCategoryProductsCondition(4, new List<AttributeValue>
            {
                new AttributeValue { AttributeID = 1, AttributeValueID = 10 },
                new AttributeValue { AttributeID = 2, AttributeValueID = 20 }
            }));

            // The category goes through the ProductCategories link table.
            Assert.Contains("[ProductCategories]", sql);
            Assert.Contains("'4'", sql);
            // Each value needs its own attribute row, which may also leave the value open (null).
            Assert.Contains("pa.AttributeID = '1' and (pa.[AttributeValueID] = '10' OR pa.AttributeValueID IS null)", sql);
            Assert.Contains("pa.AttributeID = '2' and (pa.[AttributeValueID] = '20' OR pa.AttributeValueID IS null)", sql);
        }

        [Fact]
        public void DuplicatedProductGetsUniqueTitleReferenceAndUrlAndIsQueuedForInsert()
        {
            ProductType type = new ProductType { ProductTypeID = 1, Name = "Inventory" };
            StockPeriod period = new StockPeriod { StockPeriodID = 2, Name = "2 weeks" };
            Product product = new Product
            {
                ProductID = 7,
                ProductType = type,
                StockPeriod = period,
                Title = new string('t', 250),
                Reference = "REFERENCE-0123456789-XYZ",
                Url = "a-product",
                Summary = "summary",
                Price = 9.5m,
                Quantity = 3,
                Featured = true,
                SpecialOffer = true,
                IncludeVAT = true,
                GoogleBaseID = "g1"
            };
            Product duplicate = new Product();
            CommonCommandManager commands = new CommonCommandManager();

            ProductService.Instance.DuplicateProductProperties(product, duplicate, commands);

            // Title, reference and url are cut to 200/20/20 characters and get "-<ticks>".
            string tick = duplicate.Url.Substring("a-product-".Length);
            Assert.True(tick.Length > 0 && tick.All(char.IsDigit));
            Assert.Equal(new string('t', 200) + "-" + tick, duplicate.Title);
            Assert.Equal("REFERENCE-0123456789-" + tick, duplicate.Reference);
            Assert.Equal("a-product-" + tick, duplicate.Url);

            // Catalogue data is copied; the special offer flag and the Google Base ID are not.
            Assert.Same(type, duplicate.ProductType);
            Assert.Same(period, duplicate.StockPeriod);
            Assert.Equal(9.5m, duplicate.Price);
            Assert.Equal(3, duplicate.Quantity);
            Assert.True(duplicate.Featured);
            Assert.True(duplicate.IncludeVAT.Value);
            Assert.False(duplicate.SpecialOffer);
            Assert.Null(duplicate.GoogleBaseID);
            Assert.Null(duplicate.ProductID);

            // Nothing is written yet: one insert of the duplicate waits in the queue.
            SqlInsertItemCommand<Product> insert = Assert.IsType<SqlInsertItemCommand<Product>>(commands.Commands.Single());
            Assert.Same(duplicate, insert.Item);
        }
    }
}
