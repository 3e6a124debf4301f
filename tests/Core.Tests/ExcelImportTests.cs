/*
 * Runs the Excel product import and export against the shared shop database. Each import test
 * writes an XML spreadsheet into its own folder with Workbook, runs ExcelProductImporter over it,
 * then checks the returned ImportResult and the rows saved, through ProductService and plain SQL
 * counts; the export test reads the exporter's file back with LINQ to XML. The static constructor
 * registers IgnoringIndexer in the IoC container once, before any test of the class runs. xUnit
 * builds a new instance for each test, so the constructor makes a fresh folder and Dispose deletes
 * it with everything the test wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Core.DataMapping.Export.Excel;
using Core.DataMapping.Import.Excel;
using Core.DBO.Entity;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Products;
using Core.Tests.Shared;
using Core.Web.Objects.Handlers.Import;
using norteNia.Core.Format;
using norteNia.Core.IoC;
using norteNia.Core.Search;
using norteNia.DAL.Common;
using Unity;
using Xunit;
using Attribute = Core.DBO.Entity.Attributes.Attribute;

namespace Core.Tests
{
    /// <summary>
    /// Stands for the site's search indexer, which saved products are handed to.
    /// </summary>
    public class IgnoringIndexer : ISeacrhIndexer<ISearchableItem>
    {
        public void AddItem(ISearchableItem item) { }
        public void AddItems(IEnumerable<ISearchableItem> items) { }
        public void RewriteItem(ISearchableItem item) { }
        public void RemoveItem(ISearchableItem item) { }
    }

    public class ExcelImportTests : IClassFixture<ShopDatabase>, IDisposable
    {
        /// <summary>
        /// A static constructor runs once, before the first instance is made, so the registration
        /// is in place when the first test body starts.
        /// </summary>
        static ExcelImportTests()
        {
            IoC.Container.RegisterInstance<ISeacrhIndexer<ISearchableItem>>(new IgnoringIndexer());
        }

        /// <summary>
        /// The GUID in "N" form is 32 hex digits with no dashes; a new one for each instance keeps
        /// the spreadsheets and import logs of different tests apart.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "excel-import-" + Guid.NewGuid().ToString("N"));

        public ExcelImportTests(ShopDatabase database)
        {
            // The fixture object is shared by all tests of the class, and each test calls Connect
            // on it before it uses the database.
            database.Connect();
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // The recursive delete also removes the log files the importer writes into this
            // folder, which the first test checks for.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Each data row passed to Workbook gives its cells in this column order; the last two
        /// headers, Trim and Glaze, are attribute columns that the second test creates as
        /// attributes before it imports.
        /// </summary>
        private static readonly string[] header =
        {
            "Product Model Type", "Title", "Reference", "Summary", "Description", "Price", "Quantity", "Out of Stock",
            "Include VAT", "Constant in Stock", "Featured", "Special Offer", "Categories", "Image Url", "Trim", "Glaze"
        };

        /// <summary>
        /// An XML spreadsheet as the exporter writes it: a blank first row, the headers on the
        /// second, then one row per product; "|n" before a value gives the cell an ss:Index.
        /// </summary>
        private string Workbook(params string[][] rows)
        {
            StringBuilder xml = new StringBuilder();
            xml.Append("<?xml version=\"1.0\"?><Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            xml.Append("<Worksheet ss:Name=\"Products\"><Table><Row/>");
            // The header row goes first, right after the blank row, so it lands on the second row
            // and the data rows follow from the third.
            foreach (string[] row in new[] { header }.Concat(rows))
            {
                xml.Append("<Row>");
                foreach (string cell in row)
                {
                    // A cell "|6|5" is split once after its leading bar into the index "6" and the
                    // value "5"; a plain cell gets a null index and keeps its whole text. An
                    // indexed cell needs a second bar, or parts has one element and parts[1]
                    // throws. Values are appended without escaping, so they must hold no XML
                    // markup characters.
                    string[] parts = cell.StartsWith("|") ? cell.Substring(1).Split(new[] { '|' }, 2) : new[] { null, cell };
                    xml.Append(parts[0] == null ? "<Cell>" : "<Cell ss:Index=\"" + parts[0] + "\">");
                    xml.Append("<Data ss:Type=\"String\">" + parts[1] + "</Data></Cell>");
                }
                xml.Append("</Row>");
            }
            xml.Append("</Table></Worksheet></Workbook>");
            string file = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, xml.ToString());
            return file;
        }

        private static int Count(string sql)
        {
            return Convert.ToInt32(Database.Current.ExecuteScalar(sql));
        }

        [Fact]
        public void ProductImporterCreatesProductsWithTheirCategoriesAndReportsBadRows()
        {
            // Row one is valid and has two categories; row two has "maybe" for Out of Stock; row
            // three names an unknown model type; row four starts its fifth cell at ss:Index 6, so
            // "5" is the price, "1" the quantity, and the later cells keep their columns, ending
            // with Kitchen under Categories.
            string file = Workbook(
                new[] { "Inventory", "Kettle", "K-1", "Boils water", "", "12.50", "3", "No", "Yes", "", "Yes", "No", "Kitchen;Small appliances" },
                new[] { "Inventory", "Toaster", "T-1", "Toasts", "", "20", "1", "maybe", "Yes", "No", "No", "No", "Kitchen" },
                new[] { "Spaceship", "Rocket", "R-1", "Flies", "", "1", "1", "No", "No", "No", "No", "No", "" },
                // The description cell is left out: the price cell names its column by ss:Index.
                new[] { "Digital", "Manual", "M-1", "A PDF", "|6|5", "1", "No", "No", "No", "No", "No", "Kitchen" });

            ExcelProductImporter importer = new ExcelProductImporter(IoC.Resolve<IObjectFormatter>());
            int started = 0;
            int parsed = 0;
            importer.AddImportStartedListener((sender, e) => started = e.ItemCount);
            importer.AddItemParsedListener((sender, e) => parsed++);
            // IgnoreErrors lets the import carry on past the two bad rows, and the folder passed
            // last is where the log file named by result.LogFile is found.
            ImportResult<Product> result = importer.ImportItems(file, ImportErrorMode.IgnoreErrors, ImportOverrideMode.OvverideExisting, folder);

            // Every row is parsed; the bad boolean and the unknown model type become errors.
            Assert.Equal(4, started);
            Assert.Equal(4, parsed);
            Assert.Equal(new[] { "K-1", "M-1" }, result.Items.Select(p => p.Reference));
            Assert.Equal(2, result.ErrorCount);
            Assert.Contains(result.Errors, e => e.Contains("maybe"));
            Assert.Contains(result.Errors, e => e.Contains("Spaceship"));
            // LogFile is a name relative to the folder given to ImportItems, so it is combined
            // with that folder to find the file.
            Assert.True(File.Exists(Path.Combine(folder, result.LogFile)));

            Product kettle = ProductService.Instance.GetByReference("K-1");
            Assert.Equal("Kettle", kettle.Title);
            Assert.Equal(12.5m, kettle.Price);
            Assert.Equal(3, kettle.Quantity);
            Assert.True(kettle.Featured);
            Assert.True(ProductService.Instance.GetByReference("M-1").IsDigital);
            // Unknown categories are made once and related.
            Assert.Equal(1, Count("select count(*) from [Categories] where [Name] = 'Kitchen'"));
            // "Kitchen;Small appliances" is split at the semicolon into two categories for the
            // kettle; Kitchen is named by three rows yet exists as a single category.
            Assert.Equal(2, Count("select count(*) from [ProductCategories] where [ProductID] = " + kettle.ProductID));

            // Importing only new products leaves the existing ones as they are.
            file = Workbook(new[] { "Inventory", "Kettle 2", "K-1", "Boils", "", "99", "1", "No", "No", "No", "No", "No", "Kitchen" });
            // K-1 already exists, so under ImportOnlyNew the row is skipped with a warning rather
            // than imported.
            result = new ExcelProductImporter(IoC.Resolve<IObjectFormatter>())
                .ImportItems(file, ImportErrorMode.IgnoreErrors, ImportOverrideMode.ImportOnlyNew, folder);
            Assert.Equal(0, result.TotalImported);
            Assert.Equal(1, result.WarningCount);
            Assert.Equal("Kettle", ProductService.Instance.GetByReference("K-1").Title);
        }

        [Fact]
        public void ProductImporterGivesANewProductItsImageAndEachAttributeItsOwnValue()
        {
            // Both attributes exist before the import, but only Trim already has a Gloss value;
            // the row gives Gloss under both Trim and Glaze, and mug.png as the image URL.
            Attribute trim = new Attribute { Name = "Trim" };
            Attribute glaze = new Attribute { Name = "Glaze" };
            Assert.True(trim.Save().IsSuccess);
            Assert.True(glaze.Save().IsSuccess);
            Assert.True(new AttributeValue { AttributeID = trim.AttributeID, Value = "Gloss" }.Save().IsSuccess);
            string file = Workbook(new[] { "Inventory", "Mug", "MG-1", "A mug", "", "6", "1", "No", "No", "No", "No", "No", "", "mug.png", "Gloss", "Gloss" });

            ImportResult<Product> result = new ExcelProductImporter(IoC.Resolve<IObjectFormatter>())
                .ImportItems(file, ImportErrorMode.IgnoreErrors, ImportOverrideMode.OvverideExisting, folder);

            Assert.Equal(0, result.ErrorCount);
            int? id = ProductService.Instance.GetByReference("MG-1").ProductID;
            Assert.Equal(1, Count("select count(*) from [ProductImages] where [FileName] = 'mug.png' and [ProductID] = " + id));
            // Both attributes are "Gloss", each with a value of its own.
            Assert.Equal(2, Count("select count(*) from [ProductsAttributes] pa join [AttributeValues] v on v.[AttributeValueID] = pa.[AttributeValueID] and v.[AttributeID] = pa.[AttributeID] where pa.[ProductID] = " + id));
        }

        [Fact]
        public void ProductExporterWritesRowHeightsAsXmlNumbersUnderACommaCulture()
        {
            Product mug = new Product { Title = "Mug", Url = "export-mug", Reference = "EX-1", Summary = "A mug", Price = 4.5m };
            Assert.True(mug.Save().IsSuccess);

            // The de-DE format provider writes decimals with a comma; the file name pattern keeps
            // a {0} placeholder for the exporter to fill.
            string file = new ExcelProductExporter(new DefaultFormatProvider("de-DE")).ExportItems(new List<Product> { mug }, folder, "products-{0}.xml");

            XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
            List<string> heights = XDocument.Load(file).Descendants(ss + "Row").Select(row => (string)row.Attribute(ss + "Height")).ToList();
            // Three rows come out for a single product, and every height is written with a dot as
            // 12.75, whatever the formatter's culture.
            Assert.Equal(3, heights.Count);
            Assert.All(heights, height => Assert.Equal("12.75", height));
        }
    }
}
