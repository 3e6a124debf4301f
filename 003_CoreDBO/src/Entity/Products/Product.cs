/*
 * Maps one row of the Products table to a business object: attributes on each property declare its
 * column, its validators and its many-to-one links to type, stock period, manufacturer and
 * supplier. Saving a product does not cascade to any of these related rows. The Is… flags compare
 * the related type's ID with the ProductTypes enum. ImageName reads the product's images from
 * ProductImageService on first use and caches the answer. The ISearchableItem members map search
 * fields onto Summary and a nullable Price. Factory and Config connect the entity to
 * ProductService.Instance and ProductConfig.
 */
using System.Collections.Generic;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using norteNia.Core.Config.Constants;
using norteNia.Core.Validation.Regex;
using norteNia.Validation.Attributes;
using Core.DBO.Config.Products;
using Core.DBO.Entity.Products.Validation;
using Core.DBO.Service.Products;
using Core.DBO.Static;

namespace Core.DBO.Entity.Products
{
	/// <summary>
	/// Represents a product of the shop. Kits, gift vouchers and subscription offers wrap a row of
	/// this table; the product type tells them apart.
	/// </summary>
	[Table("Products", EntityTitle = "Product")]
	public class Product : DBBusinessObject<Product>, IProduct, ISearchableItem
	{
		#region Properties Declaration

		/// <summary>
		/// Null until the product has an ID; ImageName treats a null ID as a product with no stored
		/// images.
		/// </summary>
		private int? productID;
		private string title;
		private string summary;
		private string description;
		private string reference;
		private int quantity;
		private decimal price;
		private string url;
		private string metaTitle;
		private string metaKeywords;
		private string metaDescription;
		private bool featured;
		private bool specialOffer;
		private bool outOfStock;
		private bool constantStockLevel;
		private bool? includeVAT;
		private bool subscriptionOnly;
		private string googleBaseID;
		private int boughtCount;
		private decimal? averageRating;
		private ProductType productType;
		private StockPeriod stockPeriod;
		private Manufacturer manufacturer;
		private Supplier supplier;
		private bool isDebugObject;

		/// <summary>
		/// Cached result of ImageName, which may itself be null.
		/// </summary>
		private string imageName;
		/// <summary>
		/// Kept apart from imageName so that a product without images caches its null and is not
		/// queried on every read.
		/// </summary>
		private bool imageNameLoaded;
		#endregion

		#region Properties

		[PrimaryKey]
		[Column]
		[DisplayName("ProductID")]
		public int? ProductID
		{
			get { return this.productID; }
			set { this.productID = value; }
		}

		[Column]
		[DisplayName("Title")]
		[RequiredValidator(OrderNumber = 1)]
		[StringMaxLengthValidator(MaxLength = 255, OrderNumber = 2)]
		public string Title
		{
			get { return this.title; }
			set { this.title = value; }
		}

		[Column]
		[DisplayName("Summary")]
		[StringMaxLengthValidator(MaxLength = 1000)]
		public string Summary
		{
			get { return this.summary; }
			set { this.summary = value; }
		}

		[Column]
		[DisplayName("Description")]
		public string Description
		{
			get { return this.description; }
			set { this.description = value; }
		}

		/// <summary>
		/// Unique among products; ReferenceUniqueChecker leaves the product itself out of the
		/// check.
		/// </summary>
		[Column]
		[DisplayName("Reference")]
		[RequiredValidator(OrderNumber = 1)]
		[StringMaxLengthValidator(MaxLength = 50, OrderNumber = 2)]
		[UniqueValidator(OrderNumber = 3, CheckerType = typeof(ReferenceUniqueChecker))]
		public string Reference
		{
			get { return this.reference; }
			set { this.reference = value; }
		}

		[Column]
		[DisplayName("Quantity")]
		[RegularExpressionValidator(RegexKey = RegexTemplates.PositiveIntegerNumber)]
		public int Quantity
		{
			get { return this.quantity; }
			set { this.quantity = value; }
		}

		[Column]
		[DisplayName("Price")]
		[RequiredValidator]
		[RegularExpressionValidator(RegexKey = RegexTemplates.Price)]
		public decimal Price
		{
			get { return this.price; }
			set { this.price = value; }
		}

		[Column]
		[DisplayName("Url")]
		[RequiredValidator(OrderNumber = 1)]
		[StringMaxLengthValidator(MaxLength = 50, OrderNumber = 2)]
		[RegularExpressionValidator(RegexKey = RegexTemplates.SEO, OrderNumber = 3)]
		[UniqueValidator(OrderNumber = 4)]
		public string Url
		{
			get { return this.url; }
			set { this.url = value; }
		}

		[Column]
		[DisplayName("Meta Title")]
		[StringMaxLengthValidator(MaxLength = 255)]
		public string MetaTitle
		{
			get { return this.metaTitle; }
			set { this.metaTitle = value; }
		}

		[Column]
		[DisplayName("Meta Keywords")]
		[StringMaxLengthValidator(MaxLength = 4000)]
		public string MetaKeywords
		{
			get { return this.metaKeywords; }
			set { this.metaKeywords = value; }
		}

		[Column]
		[DisplayName("Meta Description")]
		[StringMaxLengthValidator(MaxLength = 4000)]
		public string MetaDescription
		{
			get { return this.metaDescription; }
			set { this.metaDescription = value; }
		}

		[Column]
		[DisplayName("Featured")]
		public bool Featured
		{
			get { return this.featured; }
			set { this.featured = value; }
		}

		[Column]
		[DisplayName("Special Offer")]
		public bool SpecialOffer
		{
			get { return this.specialOffer; }
			set { this.specialOffer = value; }
		}

		[Column]
		[DisplayName("Out of Stock")]
		public bool OutOfStock
		{
			get { return this.outOfStock; }
			set { this.outOfStock = value; }
		}

		[Column]
		[DisplayName("Constant Stock Level")]
		public bool ConstantStockLevel
		{
			get { return this.constantStockLevel; }
			set { this.constantStockLevel = value; }
		}

		/// <summary>
		/// Null means "not specified", kept apart from true and false.
		/// </summary>
		[Column]
		[DisplayName("Include VAT")]
		public bool? IncludeVAT
		{
			get { return this.includeVAT; }
			set { this.includeVAT = value; }
		}

		[Column]
		[DisplayName("Available for Subscribers Only")]
		public bool SubscriptionOnly
		{
			get { return this.subscriptionOnly; }
			set { this.subscriptionOnly = value; }
		}

		[Column]
		[DisplayName("Google Base ID")]
		public string GoogleBaseID
		{
			get { return this.googleBaseID; }
			set { this.googleBaseID = value; }
		}

		/// <summary>
		/// Number of purchased items; kept up to date by the order code.
		/// </summary>
		[Column]
		[DisplayName("Number of Purchased Items")]
		public int BoughtCount
		{
			get { return this.boughtCount; }
			set { this.boughtCount = value; }
		}

		/// <summary>
		/// Average of the customers' ranks, computed in SQL; null while the product has none.
		/// </summary>
		[SqlExpression("select avg(cast(Ranks.RankValue as decimal(18, 2))) from Ranks where Ranks.ProductID = {0}.ProductID")]
		[DisplayName("Average Rating")]
		public decimal? AverageRating
		{
			get { return this.averageRating; }
			set { this.averageRating = value; }
		}

		/// <summary>
		/// CascadeTypes.None: saving the product does not save the type row, and the
		/// RequiredValidator rejects a product with no type.
		/// </summary>
		[ManyToOneRelation("ProductTypeID", "ProductTypeID", "ProductTypes", "ProductTypeID")]
		[SaveAction(CascadeTypes.None)]
		[RequiredValidator]
		[DisplayName("Model Type")]
		public ProductType ProductType
		{
			get { return this.productType; }
			set { this.productType = value; }
		}

		/// <summary>
		/// The stock period is optional (AllowNulls), so a product may have none.
		/// </summary>
		[ManyToOneRelation("StockPeriodID", "StockPeriodID", "StockPeriods", "StockPeriodID", MainTableAlias = "ProductStockPeriod")]
		[SaveAction(CascadeTypes.None)]
		[AllowNulls]
		[DisplayName("Stock Period")]
		public StockPeriod StockPeriod
		{
			get { return this.stockPeriod; }
			set { this.stockPeriod = value; }
		}

		[ManyToOneRelation("ManufacturerID", "ManufacturerID", "Manufacturers", "ManufacturerID", ParseInnerProperties = false)]
		[SaveAction(CascadeTypes.None)]
		[AllowNulls]
		[DisplayName("Manufacturer")]
		public Manufacturer Manufacturer
		{
			get { return this.manufacturer; }
			set { this.manufacturer = value; }
		}

		[ManyToOneRelation("SupplierID", "SupplierID", "Suppliers", "SupplierID", ParseInnerProperties = false)]
		[SaveAction(CascadeTypes.None)]
		[AllowNulls]
		[DisplayName("Supplier")]
		public Supplier Supplier
		{
			get { return this.supplier; }
			set { this.supplier = value; }
		}

		/// <summary>
		/// Stored as a column of the product row, overriding the base class member.
		/// </summary>
		[Column]
		public override bool IsDebugObject
		{
			get { return this.isDebugObject; }
			set { this.isDebugObject = value; }
		}

		#endregion

		#region Computed properties

		/// <summary>
		/// Digital products are downloaded, so stock does not apply to them.
		/// </summary>
		public bool IsDigital
		{
			get { return this.IsOfType(ProductTypes.Digital); }
		}

		public bool IsInventory
		{
			get { return this.IsOfType(ProductTypes.Inventory); }
		}

		public bool IsKit
		{
			get { return this.IsOfType(ProductTypes.Kit); }
		}

		public bool IsGiftVoucher
		{
			get { return this.IsOfType(ProductTypes.GiftVoucher); }
		}

		public bool IsSubscription
		{
			get { return this.IsOfType(ProductTypes.Subscription); }
		}

		private bool IsOfType(ProductTypes type)
		{
			// Every flag is false when ProductType is null, so a product with no type counts as
			// none of the kinds.
			return this.ProductType != null && this.ProductType.ProductTypeID == (int)type;
		}

		/// <summary>
		/// File name of the main image (or of the first image when none is marked main); null for
		/// a product without images. Read once on demand and kept until ClearImageCache.
		/// </summary>
		public string ImageName
		{
			get
			{
				if (!this.imageNameLoaded)
				{
					// An unsaved product gets an empty list without a query. Otherwise images[0]
					// is the one GetImages puts first.
					List<ProductImage> images = this.ProductID.HasValue
						? ProductImageService.Instance.GetImages(this)
						: new List<ProductImage>();
					this.imageName = images.Count > 0 ? images[0].FileName : null;
					this.imageNameLoaded = true;
				}
				return this.imageName;
			}
			set
			{
				// Setting marks the value as loaded, so a value set here, even null, is not
				// replaced by a later load.
				this.imageName = value;
				this.imageNameLoaded = true;
			}
		}

		public void ClearImageCache()
		{
			// The next read of ImageName queries the images again, so call this after the
			// product's images change.
			this.imageName = null;
			this.imageNameLoaded = false;
		}

		#endregion

		#region ISearchableItem Members

		/// <summary>
		/// The summary is what search results show under the title.
		/// </summary>
		public string ShortDescription
		{
			// Search reads and writes go straight to Summary.
			get { return this.Summary; }
			set { this.Summary = value; }
		}

		decimal? ISearchableItem.Price
		{
			get { return this.Price; }
			// A null price from the search side is stored as 0.
			set { this.Price = value.GetValueOrDefault(); }
		}

		#endregion

		#region Overrides

		public override string ToString()
		{
			// The title also names the product in the messages built from its ToString.
			return this.Title;
		}

		public override Factory<Product> Factory
		{
			// The same ProductService.Instance the other code uses to query products.
			get { return ProductService.Instance; }
		}

		public override IBaseEntityConfig Config
		{
			get { return Config<ProductConfig>.Current; }
		}

		#endregion
	}
}
