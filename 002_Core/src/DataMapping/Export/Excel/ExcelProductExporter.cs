/*
 * Turns Product entities into spreadsheet XML rows; the header set is chosen on the first read of
 * Columns from site options, enabled modules and ProductMappingConfig. The constructor loads the
 * attribute list once. When IncludeAttributes is set, each attribute becomes a header and each
 * product gets one cell per attribute in the same order. WriteItem opens a row and WriteProduct
 * fills it, checking the same flags in the same order as InitializeColumns so that cells fall
 * under their headers. Names from related objects are HTML-encoded, prices go through the money
 * formatter, and categories are fetched per product and joined into one cell.
 */
using System;
using System.Xml;
using System.Text;
using System.Web;
using System.Collections.Generic;
using System.Linq;

using norteNia.Core.Format;
using norteNia.Core.Config;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;

using Core.DBO.Static;
using Core.DBO.Service.Products;
using Core.DBO.Entity.Products;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Customers;
using Core.DBO.Service.Attributes;

using Attribute = Core.DBO.Entity.Attributes.Attribute;


namespace Core.DataMapping.Export.Excel {
	/// <summary>
	/// Represents data exporter to XLS documents.
	/// </summary>
	public class ExcelProductExporter : ExcelEntityExporter<Product> {

		#region Fields

		private List<ExcelColumnInfo> columns;

		/// <summary>
		/// Filled once in the constructor from AttributeService; its order fixes the order of both
		/// the attribute headers and the attribute cells.
		/// </summary>
		private readonly List<Attribute> usedAttributes;

		/// <summary>
		/// Categories and their joined text for the product most recently written; overwritten on
		/// each row when IncludeCategories is set.
		/// </summary>
		private List<Category> lastProductCategories;
		private string lastProductCategoriesString;

		#endregion

		#region Properties

		/// <summary>
		/// Gets configuration section.
		/// </summary>
		protected ProductMappingConfig Mapping {
			get { return Config<ProductMappingConfig>.Current; }
		}

		/// <summary>
		/// Gets a value indicating whether Out of Stock option is enabled.
		/// </summary>
		protected bool IsOutOfStockEnabled {
			// Each option property queries SiteOptionsCollection, or ModulesCollection below, on
			// every read, and WriteProduct reads them again for every row. The cached column list
			// and the cells line up only while the options stay unchanged during one export.
			get { return SiteOptionsCollection.Instance.CheckOption(SiteOptions.OutOfStockEnabled); }
		}

		/// <summary>
		/// Gets a value indicating whether product attributes option is enabled.
		/// </summary>
		protected bool IsProductAttributesEnabled {
			get { return SiteOptionsCollection.Instance.CheckOption(SiteOptions.ProductAttributesEnabled); }
		}

		/// <summary>
		/// Gets a value indicating whether featured product option is enabled.
		/// </summary>
		protected bool IsFeaturedProductEnabled {
			get { return SiteOptionsCollection.Instance.CheckOption(SiteOptions.FeaturedProductEnabled); }
		}

		/// <summary>
		/// Gets a value indicating whether google product export option is enabled.
		/// </summary>
		protected bool IsGoogleProductExportEnabled {
			get { return SiteOptionsCollection.Instance.CheckOption(SiteOptions.GoogleProductExportEnabled ); }
		}

		/// <summary>
		/// Gets a value indicating whether manufacturer management option is enabled.
		/// </summary>
		protected bool IsManufacturerManagementEnabled {
			get { return ModulesCollection.Instance.IsEnabled(Modules.ManufacturerManagement); }
		}

		/// <summary>
		/// Gets a value indicating whether supplier management option is enabled.
		/// </summary>
		protected bool IsSupplierManagementEnabled {
			get { return ModulesCollection.Instance.IsEnabled(Modules.SupplierManagement); }
		}
		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="ExcelProductExporter"/> class.
		/// </summary>
		/// <param name="formatProvider">Number/date format information provider.</param>
		public ExcelProductExporter(IObjectFormatter formatProvider) : base(formatProvider) {
			Factory<Attribute> attributeFactory = AttributeService.Instance;
			// Loaded even when IncludeAttributes is false, since that mapping setting is only
			// checked when columns and rows are built.
			usedAttributes = attributeFactory.GetAll();
		}
		#endregion
		#region Overrides

		/// <summary>
		/// Gets the name of worksheet.
		/// </summary>
		protected override string TableName {
			get { return Mapping.TableName; }
		}

		/// <summary>
		/// Gets the columns collection.
		/// </summary>
		protected override ICollection<ExcelColumnInfo> Columns {
			get {
				// Built on first read and cached; which optional columns appear depends on the
				// options at that moment.
				if(columns == null) {
					InitializeColumns();
				}
				return columns;
			}
		}

		/// <summary>
		/// Writes the specified product.
		/// </summary>
		/// <param name="writer">Xml writer.</param>
		/// <param name="item">A product value.</param>
		protected override void WriteItem(XmlWriter writer, Product item) {
			writer.WriteStartElement(Row);
			// Fixed row height of 12.75, written in the culture-independent XML number form the
			// schema expects.
			writer.WriteAttributeString(Config.SpreadSheetNamespace, Height, Config.SpreadSheetSchema, XmlConvert.ToString(RowHeight));

			// All cells of the row come from WriteProduct, between the row start and end elements.
			WriteProduct(writer, item);

			writer.WriteEndElement();
		}

		#endregion

		#region Implementation

		/// <summary>
		/// Initializes the columns.
		/// </summary>
		private void InitializeColumns() {
			columns = new List<ExcelColumnInfo>();

			// These seven headers match the seven cells written by WriteBasicProperties, in the
			// same order.
			columns.Add(new ExcelColumnInfo { Name = Mapping.Reference, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.ModelType, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.Title, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.Summary, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.Description, Width = 200, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.Price, Width = 100, Type = ExcelColumnType.Number });
			columns.Add(new ExcelColumnInfo { Name = Mapping.Quantity, Width = 100, Type = ExcelColumnType.Number });

			// Every conditional block here has a twin in WriteProduct that checks the same flag at
			// the same position. A block added or moved on one side only misaligns all the
			// following columns.
			if(IsOutOfStockEnabled == true) {
				columns.Add(new ExcelColumnInfo { Name = Mapping.OutOfStock, Width = 100, Type = ExcelColumnType.String });
				columns.Add(new ExcelColumnInfo { Name = Mapping.StockPeriod, Width = 150, Type = ExcelColumnType.String });
			}

			columns.Add(new ExcelColumnInfo { Name = Mapping.IncludeVAT, Width = 100, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.ConstantInStock, Width = 150, Type = ExcelColumnType.String });

			if(IsFeaturedProductEnabled == true) {
				columns.Add(new ExcelColumnInfo { Name = Mapping.Featured, Width = 100, Type = ExcelColumnType.String });
				columns.Add(new ExcelColumnInfo { Name = Mapping.SpecialOffer, Width = 100, Type = ExcelColumnType.String });
			}

			columns.Add(new ExcelColumnInfo { Name = Mapping.ImageUrl, Width = 150, Type = ExcelColumnType.String });

			if(IsGoogleProductExportEnabled == true) {
				columns.Add(new ExcelColumnInfo { Name = Mapping.GoogleID, Width = 150, Type = ExcelColumnType.String });
			}

			columns.Add(new ExcelColumnInfo { Name = Mapping.MetaTitle, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.MetaDescription, Width = 150, Type = ExcelColumnType.String });
			columns.Add(new ExcelColumnInfo { Name = Mapping.MetaKeywords, Width = 150, Type = ExcelColumnType.String });
			
			if(IsManufacturerManagementEnabled == true) {
				columns.Add(new ExcelColumnInfo { Name = Mapping.Manufacturer, Width = 150, Type = ExcelColumnType.String });
			}

			if(IsSupplierManagementEnabled == true) {
				columns.Add(new ExcelColumnInfo { Name = Mapping.Supplier, Width = 150, Type = ExcelColumnType.String });
			}			

			if(Mapping.IncludeCategories == true) {
				columns.Add(new ExcelColumnInfo { Name = Mapping.Categories, Width = 200, Type = ExcelColumnType.String });
			}

			if(Mapping.IncludeAttributes == true) {
				// One header per attribute, named after it; with IncludeAttributes set and, for
				// example, three attributes, the sheet gains three trailing columns.
				foreach(Attribute attribute in usedAttributes) {
					columns.Add(new ExcelColumnInfo() { Name = attribute.Name, Width = 100, Type = ExcelColumnType.String });
				}
			}


		}

		/// <summary>
		/// Writes the cells of the specified product.
		/// </summary>
		/// <param name="writer">Xml writer.</param>
		/// <param name="product">A product value.</param>
		protected void WriteProduct(XmlWriter writer, Product product) {
			// Writes reference, model type, title, summary, description, price and quantity.
			WriteBasicProperties(writer, product);

			if(IsOutOfStockEnabled == true) {
				// Booleans pass through ConvertToString, and the stock period is filled only for
				// products that are out of stock.
				WriteCell(writer, ConvertToString(product.OutOfStock));
				WriteCell(writer, GetStockPeriod(product));
			}

			WriteCell(writer, ConvertToString(product.IncludeVAT));
			WriteCell(writer, ConvertToString(product.ConstantStockLevel));

			if(IsFeaturedProductEnabled == true) {
				WriteCell(writer, ConvertToString(product.Featured));
				WriteCell(writer, ConvertToString(product.SpecialOffer));
			}

			WriteCell(writer, product.ImageName);

			if(IsGoogleProductExportEnabled == true) {
				WriteCell(writer, product.GoogleBaseID);
			}

			WriteCell(writer, product.MetaTitle);
			WriteCell(writer, product.MetaDescription);
			WriteCell(writer, product.MetaKeywords);
			
			if (IsManufacturerManagementEnabled == true) {
				WriteCell(writer, GetManufacturer(product));
			}

			if(IsSupplierManagementEnabled == true) {
				WriteCell(writer, GetSupplier(product));
			}

			if(Mapping.IncludeCategories == true) {
				// Categories are fetched from CategoryService separately for each product, passing
				// false as the second argument, and joined into a single cell.
				lastProductCategories = Core.DBO.Service.Categories.CategoryService.Instance.GetProductCategories(product.ProductID, false);
				lastProductCategoriesString = GetCategoriesString(lastProductCategories);

				WriteCell(writer, lastProductCategoriesString);
			}

			if(Mapping.IncludeAttributes == true) {
				List<ProductAttribute> productAttributesList = ProductAttributeService.Instance.GetProductAttributes(product);

				// Maps each attribute to the product's value for it. If the product lists an
				// attribute twice, the later entry wins, and matching depends on how Attribute
				// compares for equality.
				Dictionary<Attribute, ProductAttribute> productAttributesDictionary = new Dictionary<Attribute, ProductAttribute>();
				foreach(ProductAttribute productAttribute in productAttributesList) {
					productAttributesDictionary[productAttribute.Attribute] = productAttribute;
				}

				// Iterates usedAttributes rather than the product's own list, so each row gets
				// exactly one cell per header attribute, in header order.
				foreach(Attribute attribute in usedAttributes)
				{
					string value = string.Empty; 
					// An attribute the product lacks, or one with no selected value, writes an
					// empty cell rather than being skipped.
					if(productAttributesDictionary.ContainsKey(attribute) && productAttributesDictionary[attribute].SelectedValue!=null) {
						value = productAttributesDictionary[attribute].SelectedValue.Value;
					}

					WriteCell(writer, value);
				}
				

			}
		}

		private void WriteBasicProperties(XmlWriter writer, Product product) {
			WriteCell(writer, product.Reference);
			WriteCell(writer, GetProductModel(product));
			WriteCell(writer, product.Title);
			WriteCell(writer, product.Summary);
			// The description is passed through FormatHtml before it is written.
			WriteCell(writer, FormatHtml(product.Description));

			// FormatProvider must also implement IMoneyFormatter; otherwise the cast throws
			// InvalidCastException on the first product.
			IMoneyFormatter moneyFormatter = (IMoneyFormatter)FormatProvider;
			// The price is formatted as money text and written with moneyStyle as a Number cell.
			WriteCell(writer, moneyFormatter.FormatMoney(product.Price), moneyStyle, ExcelColumnType.Number);
			WriteCell(writer, product.Quantity, ExcelColumnType.Number);
		}

		private string GetProductModel(Product product) {
			// Returns the product type name HTML-encoded, so "A & B" becomes "A &amp; B", or an
			// empty string when the product has no type.
			return product != null ? (product.ProductType != null ? HttpUtility.HtmlEncode(product.ProductType.Name) : string.Empty) : Mapping.VariantModelType;
		}

		private string GetStockPeriod(Product product) {
			if(product.OutOfStock && product.StockPeriod != null) {
				// Empty unless the product is out of stock and has a stock period set.
				return HttpUtility.HtmlEncode(product.StockPeriod.Name);
			}
			return string.Empty;
		}

		private string GetManufacturer(Product product) {
			if(product.Manufacturer == null) {
				return string.Empty;
			}
			// Manufacturer and supplier titles are HTML-encoded, and a missing one gives an empty
			// cell.
			return HttpUtility.HtmlEncode(product.Manufacturer.Title);
		}

		private string GetSupplier(Product product) {
			if(product.Supplier == null) {
				return string.Empty;
			}
			return HttpUtility.HtmlEncode(product.Supplier.Title);
		}

		private string GetCategoriesString(IEnumerable<Category> categories) {
			StringBuilder sb = new StringBuilder(); 
			foreach(Category category in categories) {
				// The separator goes only between names: with a separator of ";" and categories
				// Shoes and Boots the result is "Shoes;Boots", and no categories give an empty
				// string.
				if(sb.Length > 0) {
					sb.Append(Mapping.CategoriesSeparator);
				}
				sb.Append(category.Name);
			}
			return sb.ToString();
		}
		#endregion

	}
}
