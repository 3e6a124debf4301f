/*
 * Runs the data-access layer end to end against a database built from the setup scripts.
 * ShopDatabase is an xunit class fixture: it points the static ConfigurationContainer at a
 * configuration whose factory is SqliteDbFactory, then runs CoreCreate.sql and every migration in
 * name order. The entity classes map only the columns the tests touch. DatabaseTests reconnects
 * Database.Current before every test. All tests in the class share one database file, so each
 * test's counts and unique lookups hold only while no other test adds rows that match its filters.
 * The file name carries a per-run GUID, and Dispose deletes every temp file that carries it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;
using norteNia.Core.Config;
using norteNia.Core.Config.Sections;
using norteNia.Core.Config.Xml;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;
using norteNia.DAL.Constants;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;
using Xunit;

namespace SqlServer.Tests
{
    // The mappings of 003_CoreDBO for the columns these tests use.
    [Table("Manufacturers", EntityTitle = "Manufacturer")]
    public class Manufacturer : DBBusinessObject<Manufacturer>
    {
        /// <summary>
        /// The key is nullable, so an unsaved object has no key; Save fills it in, and the first
        /// test expects a value above zero afterwards.
        /// </summary>
        [PrimaryKey, Column] public int? ManufacturerID { get; set; }
        [Column] public string Title { get; set; }
        [Column] public string Email { get; set; }
        /// <summary>
        /// Each mapping overrides IsDebugObject and maps it as a column, so it is read and written
        /// like the other fields.
        /// </summary>
        [Column] public override bool IsDebugObject { get; set; }
    }

    [Table("Products", EntityTitle = "Product")]
    public class Product : DBBusinessObject<Product>
    {
        [PrimaryKey, Column] public int? ProductID { get; set; }
        [Column] public string Title { get; set; }
        [Column] public decimal? Price { get; set; }
        [Column] public override bool IsDebugObject { get; set; }
    }

    [Table("Categories", EntityTitle = "Category")]
    public class Category : DBBusinessObject<Category>
    {
        [PrimaryKey, Column] public int? CategoryID { get; set; }
        [Column] public int? ParentCategoryID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public int? OrderNumber { get; set; }
        [Column] public bool? Enabled { get; set; }
        [Column] public override bool IsDebugObject { get; set; }
    }

    [Table("AdvertisementSources")]
    public class AdvertisementSource : DBBusinessObject<AdvertisementSource>
    {
        [PrimaryKey, Column] public int? AdvertisementSourceID { get; set; }
        [Column] public string Title { get; set; }
        [Column] public bool IsDeleted { get; set; }
        [Column] public override bool IsDebugObject { get; set; }
    }

    [Table("PaymentOrders")]
    public class PaymentOrder : DBBusinessObject<PaymentOrder>
    {
        [PrimaryKey, Column] public int? PaymentOrderID { get; set; }
        [Column] public string Email { get; set; }
        [Column] public override bool IsDebugObject { get; set; }
    }

    [Table("PaymentOrderItems")]
    public class PaymentOrderItem : DBBusinessObject<PaymentOrderItem>
    {
        [PrimaryKey, Column] public int? PaymentOrderItemID { get; set; }
        [Column] public int? PaymentOrderID { get; set; }
        [Column] public string Title { get; set; }
        [Column] public override bool IsDebugObject { get; set; }
    }

    /// <summary>
    /// Rows of the SelectProductCounts procedure, read through GetItemsByStoredProcedure and keyed
    /// on CategoryID so the test can index the result by category.
    /// </summary>
    [Table("CategoryProductCount")]
    public class CategoryProductCount : DBBusinessObject<CategoryProductCount>
    {
        [Column, PrimaryKey] public int? CategoryID { get; set; }
        [Column] public int? ParentCategoryID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public int ProductsCount { get; set; }
        [Column] public int OrderNumber { get; set; }
        [Column] public bool Enabled { get; set; }
    }

    /// <summary>Makes the database as the setup wizard does: the create script, then the migrations.</summary>
    public class ShopDatabase : IDisposable
    {
        /// <summary>
        /// Shared by ConnectionString and Dispose's file pattern. The main database is named
        /// sqlserver-tests-&lt;id&gt;, and the drop test's copy is sqlserver-drop-tests-&lt;id&gt;;
        /// both match sqlserver-*&lt;id&gt;*.
        /// </summary>
        private static readonly string id = Guid.NewGuid().ToString("N");

        public static readonly string ConnectionString =
            "server=localhost; database=" + Path.Combine(Path.GetTempPath(), "sqlserver-tests-" + id) + "; user id=shop; password=shop";

        public ShopDatabase()
        {
            // Under Mono the test host's config file is not read, so the configuration names the
            // stand-in directly, as the local run's database/databaseFactory does.
            var database = new DatabaseConfiguration(new DatabaseXmlNode());
            database.DatabaseFactoryType = typeof(SqliteDbFactory);
            // Writes the private static field behind ConfigurationContainer, passing null for
            // every section except the database one. It must happen before Create, which goes
            // through Database.Current.
            typeof(ConfigurationContainer).GetField("current", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, new ConfigurationContainer(null, database, null, null, null, null));
            Create(ConnectionString);
        }

        public static string Setup
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Setup"); }
        }

        public void Dispose()
        {
            // Also removes the separate database made by the drop test, because its name contains
            // the same id.
            foreach (string file in Directory.GetFiles(Path.GetTempPath(), "sqlserver-*" + id + "*"))
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Builds a database at connectionString and leaves the thread disconnected. Callers that
        /// query afterwards must connect again.
        /// </summary>
        public static void Create(string connectionString)
        {
            Database.Current.Connect(connectionString);
            // The whole create script is sent as one batch through ExecuteScalar, whose result is
            // ignored.
            Database.Current.ExecuteScalar(File.ReadAllText(Path.Combine(Setup, "CoreCreate.sql")));
            var migrations = new List<string>(Directory.GetFiles(Path.Combine(Setup, "Migrations")));
            // Migration paths are sorted as plain strings, so file names need zero-padded
            // prefixes: 002_a sorts before 010_b, but 2_a would sort after 10_b.
            migrations.Sort();
            // All migrations share one transaction. If any of them throws, Commit is never reached
            // and the fixture fails to construct.
            IDbTransaction transaction = Database.Current.CurrentConnection.BeginTransaction();
            foreach (string migration in migrations)
            {
                IDbCommand command = Database.Current.CurrentConnection.CreateCommand();
                command.CommandText = File.ReadAllText(migration);
                command.Transaction = transaction;
                command.ExecuteNonQuery();
            }
            transaction.Commit();
            Database.Current.Disconnect();
        }
    }

    public class DatabaseTests : IClassFixture<ShopDatabase>
    {
        public DatabaseTests()
        {
            // Database.Current belongs to the thread, and xunit may run each test on another one.
            Database.Current.Connect(ShopDatabase.ConnectionString);
        }

        [Fact]
        public void EntityIsInsertedReadPagedUpdatedAndDeleted()
        {
            var first = new Manufacturer { Title = "Acme_1", Email = "a@example.com" };
            Assert.True(first.Save().IsSuccess);
            Assert.True(first.ManufacturerID > 0);
            // Inserted out of order so that only the descending sort decides which row lands on
            // the page.
            foreach (string title in new[] { "Acme_3", "Acme_2", "Acme-4", "Other" })
            {
                Assert.True(new Manufacturer { Title = title }.Save().IsSuccess);
            }

            // The search pattern of Factory.Search: "_" is escaped, so "Acme-4" does not match.
            var query = new SelectQuery();
            // LikeEscape brackets the underscore (see the format provider test), giving %acme[_]%.
            // That matches the three titles with an underscore regardless of case, but not the one
            // with a hyphen, hence the count of 3.
            query.AddWhereClause(Expression.Like("Title", string.Format("%{0}%", Database.Current.FormatProvider.LikeEscape("acme_"))));
            query.AddOrder(Order.Desc("Title"));
            Assert.Equal(3, Factory<Manufacturer>.Current.GetCount(query.Where));
            // Descending order gives Acme_3, Acme_2, Acme_1. StartIndex 1 skips one row and
            // MaxCount 1 takes one, leaving Acme_2.
            query.MaxCount = 1;
            query.StartIndex = 1;
            var page = Factory<Manufacturer>.Current.GetItems(query);
            Assert.Equal("Acme_2", Assert.Single(page).Title);

            var read = Factory<Manufacturer>.Current.GetByID(first.ManufacturerID);
            Assert.Equal("a@example.com", read.Email);
            read.Title = "O'Neil";
            Assert.True(read.Save().IsSuccess);
            // The lookup uses the stored email in upper case, so it relies on case-insensitive
            // equality. It also checks that a title containing an apostrophe survives an update.
            Assert.Equal("O'Neil", Factory<Manufacturer>.Current.GetUniqueResult(Expression.Equal("Email", "A@EXAMPLE.COM")).Title);

            Assert.True(read.Delete().IsSuccess);
            // After Delete, GetByID returns null rather than throwing.
            Assert.Null(Factory<Manufacturer>.Current.GetByID(first.ManufacturerID));
        }

        [Fact]
        public void FilteredReadOnAnEncryptedBaseLoadsEveryColumn()
        {
            new Manufacturer { Title = "Zeta", Email = "z@example.com" }.Save();

            // The flag lives on a shared instance. The finally block resets it so the other tests
            // sharing the database never run with it set.
            EncryptionUtility.Current.IsEncrypted = true;
            try
            {
                // Email is not the filter column, so it comes back only if the filtered read loads
                // every mapped column.
                Assert.Equal("z@example.com", Factory<Manufacturer>.Current.GetUniqueResult(Expression.Equal("Title", "Zeta")).Email);
            }
            finally
            {
                EncryptionUtility.Current.IsEncrypted = false;
            }
        }

        [Fact]
        public void SelectProductCountsCountsTheQueriedProductsOfEachCategory()
        {
            var root = new Category { Name = "Root", OrderNumber = 1, Enabled = true };
            // The root is saved first so that its generated CategoryID exists when the child
            // refers to it.
            root.Save();
            var child = new Category { Name = "Child", ParentCategoryID = root.CategoryID, OrderNumber = 2, Enabled = true };
            child.Save();
            var products = new List<Product>();
            foreach (string title in new[] { "Kettle", "Toaster", "Lamp" })
            {
                var product = new Product { Title = title, Price = 9.99m };
                product.Save();
                products.Add(product);
            }
            // As the Excel import relates products to categories.
            Database.Current.ExecuteNonQuery(string.Format(
                "INSERT INTO [ProductCategories] ([ProductID],[CategoryID],[IsDebugObject]) VALUES ({0}, {1}, 0)\r\n" +
                "INSERT INTO [ProductCategories] ([ProductID],[CategoryID],[IsDebugObject]) VALUES ({2}, {3}, 0)\r\n" +
                "INSERT INTO [ProductCategories] ([ProductID],[CategoryID],[IsDebugObject]) VALUES ({4}, {3}, 0)\r\n",
                products[0].ProductID, root.CategoryID, products[1].ProductID, child.CategoryID, products[2].ProductID));

            // As CategoryProductCountService hands the product-ID query to the procedure.
            var productQuery = new SelectQuery { Mapping = EntityInfo<Product>.Current, Where = Expression.NotEqual("Title", "Lamp") };
            // The raw inserts place one product under the root and two under the child. Excluding
            // one child product leaves one match per category, which is the count of 1 asserted
            // for each below.
            productQuery.AddColumn("ProductID");
            string sql = productQuery.GenrateSql(Database.Current.SqlAdapter, EntityInfo<Product>.Current);
            // Escaping doubles every quote in the generated SQL, so the whole statement reaches
            // the procedure as a single Unicode string literal. For example, a value written
            // N'Lamp' inside it becomes N''Lamp''.
            sql = string.Format("N'{0}'", Database.Current.FormatProvider.Escape(sql));
            var counts = Factory<CategoryProductCount>.Current.GetItemsByStoredProcedure("SelectProductCounts", sql);

            // ToDictionary throws if the procedure returns two rows for one category.
            var byCategory = counts.ToDictionary(count => count.CategoryID);
            Assert.Equal(1, byCategory[root.CategoryID].ProductsCount);
            Assert.Equal(1, byCategory[child.CategoryID].ProductsCount);
            Assert.Equal(root.CategoryID, byCategory[child.CategoryID].ParentCategoryID);
            Assert.Equal("Child", byCategory[child.CategoryID].Name);
        }

        [Fact]
        public void TrueAndFalseTextComparedWithBitColumnsAreBitsAsInSqlServer()
        {
            new AdvertisementSource { Title = "Radio" }.Save();
            new AdvertisementSource { Title = "False", IsDeleted = true }.Save();

            // As the advertisement sources' admin list filters; a text column keeps its text.
            var factory = Factory<AdvertisementSource>.Current;
            // The text of false compared with a bit column is written as the bit 0, so only the
            // row that was not deleted matches.
            Assert.Equal("Radio", factory.GetUniqueResult(Expression.Equal("IsDeleted", bool.FalseString)).Title);
            // Lower-case text is also treated as a bit, so not-equal-0 selects the deleted row.
            Assert.Equal("False", factory.GetUniqueResult(Expression.NotEqual("IsDeleted", "false")).Title);
            // Title is a text column, so the same string is compared as text and matches the row
            // titled False.
            Assert.Equal("False", factory.GetUniqueResult(Expression.Equal("Title", bool.FalseString)).Title);
        }

        [Fact]
        public void DeletingAnOrderTakesItsItemsAlong()
        {
            var order = new PaymentOrder { Email = "a@example.com" };
            order.Save();
            new PaymentOrderItem { PaymentOrderID = order.PaymentOrderID, Title = "Kettle" }.Save();

            // As the admin order list deletes the ticked orders.
            Assert.True(Factory<PaymentOrder>.Current.Delete(order).IsSuccess);
            // Counting by PaymentOrderID after the delete requires that the order's items went
            // with it.
            Assert.Equal(0, Factory<PaymentOrderItem>.Current.GetCount(Expression.Equal("PaymentOrderID", order.PaymentOrderID)));
        }

        [Fact]
        public void DropScriptRemovesWhatTheCreateScriptMade()
        {
            // The wizard's undo sends the drop script as a single line.
            string connectionString = ShopDatabase.ConnectionString.Replace("sqlserver-tests-", "sqlserver-drop-tests-");
            ShopDatabase.Create(connectionString);
            // Create disconnects at the end, hence the reconnect. Later tests are unaffected
            // because each test's constructor connects to the shared database again.
            Database.Current.Connect(connectionString);
            // With newlines turned into spaces, the drop script must still parse as one line. A --
            // line comment in it would swallow everything after it.
            Database.Current.ExecuteScalar(File.ReadAllText(Path.Combine(ShopDatabase.Setup, "CoreDrop.sql")).Replace(Environment.NewLine, " "));

            // Counts the tables and views left over, leaving out the sqlite internal names and
            // sqlserver_procedures.
            Assert.Equal(0, Convert.ToInt32(Database.Current.ExecuteScalar(
                "select count(*) from sqlite_master where type in ('table', 'view') and name not like 'sqlite%' and name <> 'sqlserver_procedures'")));
            // Once the script has dropped the procedure, calling it must raise SqliteException.
            Assert.Throws<SqliteException>(() => Database.Current.ExecuteScalar("exec SelectProductCounts N'select 1'"));
        }
    }
}
