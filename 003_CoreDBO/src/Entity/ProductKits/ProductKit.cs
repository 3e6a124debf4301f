/*
 * Represents a product kit as a thin record that owns one Product row and presents that product's
 * catalog fields through IProduct. Each IProduct getter reads from the linked Product and falls
 * back to a default when no product is attached: a null ID, an empty string, zero, false or a null
 * stock period. This lets callers read a kit before its product is loaded or assigned. The kit's
 * own columns are only its key and the debug flag. Saving or deleting a kit cascades to its
 * Product.
 */
using Core.DBO.Config.ProductKits;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Customers;
using norteNia.Core.Config.Constants;
using norteNia.Core.Extension;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using Core.DBO.Entity.Products;
using norteNia.Validation.Attributes;
using Core.DBO.Service.ProductKits;

namespace Core.DBO.Entity.ProductKits
{
    [Table("ProductKits", EntityTitle = "Product Kit")]
    public class ProductKit : DBBusinessObject<ProductKit>, IProduct
    {
        #region [ Constants ]
        public const string PProductKitID = "ProductKitID";
        public const string PProduct = "Product";

        /// <summary>
        /// The "Product."-prefixed paths address columns of the linked product, so kit queries
        /// filter and sort on product fields such as title, price or stock.
        /// </summary>
        public const string PProductID = "Product.ProductID";
        public const string PProductTypeID = "Product.ProductType.ProductTypeID";
        public const string PProductType = "Product.ProductType";
        public const string PProductTypeName = "Product.ProductType.Name";
        public const string PTitle = "Product.Title";
        public const string PSummary = "Product.Summary";
        public const string PDescription = "Product.Description";
        public const string PReference = "Product.Reference";
        public const string PQuantity = "Product.Quantity";
        public const string PPrice = "Product.Price";
        public const string PMetaTitle = "Product.MetaTitle";
        public const string PMetaKeywords = "Product.MetaKeywords";
        public const string PMetaDescription = "Product.MetaDescription";
        public const string PUrl = "Product.Url";
        public const string PFeatured = "Product.Featured";
        public const string PSpecialOffer = "Product.SpecialOffer";
        public const string POutOfStock = "Product.OutOfStock";
        public const string PStockPeriod = "Product.StockPeriod.StockPeriodID";
        public const string PConstantStockLevel = "Product.ConstantStockLevel";
        public const string PIncludeVAT = "Product.IncludeVAT";
        public const string PSubscriptionOnly = "Product.SubscriptionOnly";
        public const string PGoogleBaseID = "Product.GoogleBaseID";
        public const string PBoughtCount = "Product.BoughtCount";
        public const string PAverageRating = "Product.AverageRating";
        #endregion
         
        #region [ Storage ]
        private int? productKitID;
        private Product product;
        private bool isDebugObject;
        #endregion

        #region [ Properties ]
        [Column]
		[PrimaryKey]
		public int? ProductKitID
        {
            get { return productKitID; }
            set { productKitID = value; }
        }

        /// <summary>
        /// Cascade on save and delete: saving a kit also saves its Product, and deleting a kit also
        /// deletes that Product row.
        /// </summary>
        [ManyToOneRelation("ProductID", "ProductID", "Products", "ProductID", ParseInnerProperties = false)]
        [SaveAction(CascadeTypes.Cascade)]
        [DeleteAction(CascadeTypes.Cascade)]
        public Product Product
        {
            get { return product; }
            set { product = value; }
        }
        #endregion
        
        #region [ IProduct ]
        /// <summary>
        /// Returns null rather than zero when no product is attached, so a kit without a product
        /// can be told apart from one with a real ID.
        /// </summary>
        public int? ProductID
        {
            get
            {
                int? result = null;
                if (Product != null)
                    result = Product.ProductID;
                return result;
            }
        }
        
        public string Reference
        {
            get 
            {
				// Returns empty rather than null when there is no product. Once a product is
				// attached, its value is passed through unchanged, even if that value is null.
				var result = string.Empty;
				if (Product != null)
					result = Product.Reference;
				return result;
			}
        }
        
        public string Title
        {
            get
            {
				var result = string.Empty;
				if (Product != null)
					result = Product.Title;
				return result;
			}
        }
        
        public string Description
        {
            get
            {
				var result = string.Empty;
				if (Product != null)
					result = Product.Description;
				return result;
			}
        }
        
        public string Summary
        {
            get
            {
				var result = string.Empty;
				if (Product != null)
					result = Product.Summary;
				return result;
			}
        }
        
        /// <summary>
        /// Returns zero when there is no product, so stock arithmetic on a bare kit does not need a
        /// null check.
        /// </summary>
        public int Quantity
        {
            get
            {
				var result = 0;
				if (Product != null)
					result = Product.Quantity;
				return result;
			}
        }
        
        public decimal Price
        {
            get
            {
				var result = 0.0m;
				if (Product != null)
					result = Product.Price;
				return result;
			}
        }
        
        public bool OutOfStock
        {
            get
            {
				var result = false;
				if (Product != null)
					result = Product.OutOfStock;
				return result;
			}
        }
        
        public bool? IncludeVAT
        {
            get
            {
				// Starts as false rather than null. A kit without a product therefore reports
				// false, while a kit with a product passes the product's value through, and that
				// value may be null.
				var result = new bool?(false);
				if (Product != null)
					result = Product.IncludeVAT;
				return result;
			}
        }
        
        public StockPeriod StockPeriod
        {
            get
            {
				// This fallback is null, unlike the string getters, which fall back to empty, so
				// callers must null-check StockPeriod.
				StockPeriod result = null;
				if (Product != null)
					result = Product.StockPeriod;
				return result;
			}
        }
        
        public bool ConstantStockLevel
        {
            get
            {
				var result = false;
				if (Product != null)
					result = Product.ConstantStockLevel;
				return result;
			}
        }
        
        public bool IsDigital
        {
            get 
            {
				var result = false;
				if (Product != null)
					result = Product.IsDigital;
				return result;
			}
        }
        
        public string Url
        {
            get 
            {
				var result = string.Empty;
				if (Product != null)
					result = Product.Url;
				return result;
			}
        }
        
        public string ImageName
        {
            get 
            {
				var result = string.Empty;
				if (Product != null)
					result = Product.ImageName;
				return result;
			}
        }

		[Column]
		public override bool IsDebugObject
		{
			get { return isDebugObject; }
			set { isDebugObject = value; }
		}

		/// <summary>
		/// The config is resolved from the shared Config&lt;ProductKitConfig&gt;.Current instead of
		/// being held on the instance.
		/// </summary>
		public override IBaseEntityConfig Config
		{
			get { return Config<ProductKitConfig>.Current; }
		}
		#endregion

		public override string ToString()
		{
			// Uses the same fallback as Title, so a kit without a product prints as an empty
			// string.
			var result = string.Empty;
			if (Product != null)
				result = Product.Title;
			return result;
		}
    }
}
