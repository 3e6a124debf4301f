/*
 * Checks the admin product import end to end: a spreadsheet is written to a temp file, the import
 * page builds the command, and a ProgressCommandManager runs it. Because that command opens its
 * own connection, the constructor replaces the configuration with one whose database section names
 * the fixture's SQLite connection string, then connects. The test expects the row for an existing
 * product to update it, the row for a new product to be refused by the product limit, and the
 * result to link to a log under the site folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web;
using Core.DBO.Entity;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using Core.Tests.Shared;
using Core.Web.Admin.Pages.ProductPages;
using Core.Web.Objects.Import;
using norteNia.Core.Commands;
using norteNia.Core.Commands.Progress;
using norteNia.Core.Config;
using norteNia.Core.Config.Sections;
using norteNia.Core.Config.Xml;
using norteNia.Core.IoC;
using norteNia.Core.Search;
using norteNia.DAL.BusinessObjects;
using SqlServer;
using Unity;
using Xunit;

// Each test class makes the shop database in the same file, and the site's configuration is shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Core.Web.Admin.Tests
{
    public class ImportTests : IClassFixture<ShopDatabase>
    {
        private readonly ShopDatabase database;

        static ImportTests()
        {
            // Registered once, before this class saves any product, so saves index nothing.
            IoC.Container.RegisterInstance<ISeacrhIndexer<ISearchableItem>>(new IgnoringIndexer());
        }

        public ImportTests(ShopDatabase database)
        {
            this.database = database;
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://shop.test/", ""), new HttpResponse(TextWriter.Null));
            // The command opens its own connection, from the configured connection string.
            DatabaseConfiguration configuration = new DatabaseConfiguration(new DatabaseXmlNode { ConnectionString = ShopDatabase.ConnectionString });
            configuration.DatabaseFactoryType = typeof(SqliteDbFactory);
            // Every section other than the database is null in this container.
            typeof(ConfigurationContainer).GetField("current", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, new ConfigurationContainer(null, configuration, null, null, null, null));
            database.Connect();
        }

        /// <summary>
        /// An XML spreadsheet as the product export writes it: a blank first row, the headers, the
        /// products.
        /// </summary>
        private static string Workbook(params string[][] rows)
        {
            // The empty first row comes before the headers; each data row must give its cells in
            // the header order.
            StringBuilder xml = new StringBuilder("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\"><Worksheet><Table><Row/>");
            string[] header = { "Product Model Type", "Title", "Reference", "Summary", "Price", "Quantity", "Out of Stock", "Include VAT", "Constant in Stock", "Featured", "Special Offer" };
            foreach (string[] row in new[] { header }.Concat(rows))
            {
                xml.Append("<Row>");
                foreach (string cell in row)
                {
                    // Cell text goes in unescaped, so the values used here hold no XML markup
                    // characters.
                    xml.Append("<Cell><Data>" + cell + "</Data></Cell>");
                }
                xml.Append("</Row>");
            }
            // A unique temp file for each call; the caller deletes it.
            string file = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, xml.Append("</Table></Worksheet></Workbook>").ToString());
            return file;
        }

        [Fact]
        public void PagesImportCommandUpdatesProductsButCreatesNoneOnceTheLimitIsReachedAndLinksTheLog()
        {
            Assert.True(new Product { Title = "Garden Chair", Reference = "GC-1", Price = 10m, Quantity = 1 }.Save().IsSuccess);
            // The product count before the import, compared after it to show that no product was
            // created.
            int count = Factory<Product>.Current.GetCount();
            string file = Workbook(
                new[] { "Inventory", "Garden Chair", "GC-1", "A chair.", "15.50", "4", "No", "Yes", "No", "No", "No" },
                new[] { "Inventory", "Rocket", "R-1", "Flies.", "1", "1", "No", "No", "No", "No", "No" });
            ImportProductsCommand command = ProductImportPage.CreateImportCommand(file, true, true);
            ProgressCommandManager manager = new ProgressCommandManager();
            manager.AddCommandToQueue(command);

            // Runs the queued command and returns its result; the spreadsheet is deleted right
            // after.
            CommandResultInfo result = manager.ExecuteNextCommandInQueue();
            File.Delete(file);

            Assert.False(result.IsSuccess);
            Assert.StartsWith("Errors occurred while importing product(s). 1 product(s) have been imported successfully.", result.Description);
            Assert.Equal(100, command.CurrentProgress.Progress);
            // The log lies in the site folder that the link names, and gives the editor's refusal.
            string link = result.Description.Split('"')[3];
            Assert.StartsWith("http://shop.test/UserFiles/Logs/ImportLog_", link);
            Assert.Contains("Error: You can not create more producs in limited version (limit - 0).",
                File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, link.Substring("http://shop.test/".Length))));

            database.Connect();
            // Equal counts mean the Rocket row created nothing while the chair row was still
            // applied.
            Assert.Equal(count, Factory<Product>.Current.GetCount());
            Product chair = ProductService.Instance.GetByReference("GC-1");
            Assert.Equal(15.5m, chair.Price);
            // The chair was saved without a Url; after the import it has one built from the title,
            // "Garden Chair" giving "garden_chair".
            Assert.Equal("garden_chair", chair.Url);
            HttpContext.Current = null;
        }
    }
}
