/*
 * Sells a subscription as a product: each offer pairs a Subscription with a Product and a Length,
 * and implements IProduct by reading each product field through the linked Product. When no
 * Product is attached, each pass-through returns a fixed default (empty string, 0, 0.00, false or
 * null) instead of throwing. The dotted constants let queries on offers reach product fields. Both
 * relations use CascadeTypes.Delete, unlike the None used by the subscription link entities.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;

using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Products;
using Core.DBO.Config.Subscriptions;
using norteNia.Core;
using norteNia.Core.Extension;
using norteNia.Core.Config.Constants;

namespace Core.DBO.Entity.Subscriptions
{
	/// <summary>
	/// Entity object for Subscription.
	/// </summary>
	[Table("SubscriptionOffers", EntityTitle="Subscription Offer")]
	public class SubscriptionOffer : DBBusinessObject<SubscriptionOffer>, IProduct
	{
		#region Public Constants

		/// <summary>
		/// PSubscriptionOfferID, PLength and PIsDebugObject name this class's own columns, while
		/// the Product.* paths reach into the related Product and its ProductType.
		/// </summary>
		public const string PSubscriptionOfferID = "SubscriptionOfferID";
		public const string PSubscriptionID = "Subscription.SubscriptionID";
		public const string PProduct = "Product";
		public const string PProductID = "Product.ProductID";
		public const string PProductTypeID = "Product.ProductType.ProductTypeID";
		public const string PProductType = "Product.ProductType";
		public const string PProductTypeName = "Product.ProductType.Name";
		public const string PTitle = "Product.Title";
		public const string PSummary = "Product.Summary";
		public const string PDescription = "Product.Description";
		public const string PReference = "Product.Reference";
		public const string PPrice = "Product.Price";
		public const string PMetaTitle = "Product.MetaTitle";
		public const string PMetaKeywords = "Product.MetaKeywords";
		public const string PMetaDescription = "Product.MetaDescription";
		public const string PUrl = "Product.Url";
		public const string PFeatured = "Product.Featured";
		public const string PSpecialOffer = "Product.SpecialOffer";
		public const string PIncludeVAT = "Product.IncludeVAT";
		public const string PBoughtCount = "Product.BoughtCount";
		public const string POutOfStock = "Product.OutOfStock";
		public const string PLength = "Length";
		public const string PIsDebugObject = "IsDebugObject";
		public const string PEnabled = "Enabled";

		#endregion

		#region Instance Vaiables

		private int? subscriptionOfferID;
		private Subscription subscription;
		private Product product;
		private int length;
		private bool isDebugObject;

		#endregion

		#region IBaseEntity Members

		/// <summary>
		/// The Identity of the Subscription.
		/// </summary>
		[Column]
		[PrimaryKey()]
		public int? SubscriptionOfferID
		{
			get
			{
				return this.subscriptionOfferID;
			}
			set
			{
				this.subscriptionOfferID = value;
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// ParseInnerProperties = false is set on this relation but not on the Subscription
		/// relation below.
		/// </summary>
		[ManyToOneRelation("ProductID", "ProductID", "Products", "ProductID", ParseInnerProperties=false)]
		[SaveAction(norteNia.DAL.Enums.CascadeTypes.Delete)]
		public Product Product
		{
			get
			{
				return this.product;
			}
			set
			{
				this.product = value;
			}
		}

		[DisplayName("Subscription")]
		[ManyToOneRelation("SubscriptionID", "SubscriptionID", "Subscriptions", "SubscriptionID")]
		[SaveAction(norteNia.DAL.Enums.CascadeTypes.Delete)]
		public Subscription Subscription
		{
			get
			{
				return this.subscription;
			}
			set
			{
				this.subscription = value;
			}
		}

		/// <summary>
		/// RangeValueValidator(0, int.MaxValue) rejects negative lengths, so -1 fails and 12
		/// passes.
		/// </summary>
		[DisplayName("Length"), Column]
		[RequiredValidator()]
		[StringMaxLengthValidator(MaxLength = 255)]
		[RangeValueValidator(0, int.MaxValue)]
		public int Length
		{
			get
			{
				return this.length;
			}
			set
			{
				this.length = value;
			}
		}

		[DisplayName("IsDebugObject")]
		[Column]
		public override bool IsDebugObject
		{
			get
			{
				return this.isDebugObject;
			}
			set
			{
				this.isDebugObject = value;
			}
		}

		/// <summary>
		/// Read-only pass-throughs for IProduct; each checks Product for null and otherwise returns
		/// the product's own value, which may itself be null.
		/// </summary>
		public int? ProductID
		{
			get
			{
				int? productID = null;

				if (Product != null)
				{
					productID = Product.ProductID;
				}

				return productID;
			}
		}

		public string Reference
		{
			get
			{
				string reference = string.Empty;

				if (Product != null)
				{
					reference = Product.Reference;
				}

				return reference;
			}
		}

		public string Title
		{
			get
			{
				string title = string.Empty;

				if (Product != null)
				{
					title = Product.Title;
				}

				return title;
			}
		}

		public string Description
		{
			get
			{
				string description = string.Empty;

				if (Product != null)
				{
					description = Product.Description;
				}

				return description;
			}
		}

		public string Summary
		{
			get
			{
				string summary = string.Empty;

				if (Product != null)
				{
					summary = Product.Summary;
				}

				return summary;
			}
		}

		/// <summary>
		/// Numeric pass-throughs fall back to 0 and 0.00M, so an offer with no product reads as
		/// zero quantity at zero price rather than raising an error.
		/// </summary>
		public int Quantity
		{
			get
			{
				int quantity = 0;

				if (Product != null)
				{
					quantity = Product.Quantity;
				}

				return quantity;
			}
		}

		public decimal Price
		{
			get
			{
				decimal price = 0.00M;

				if (Product != null)
				{
					price = Product.Price;
				}

				return price;
			}
		}

		public bool OutOfStock
		{
			get
			{
				bool outOfStock = false;

				if (Product != null)
				{
					outOfStock = Product.OutOfStock;
				}

				return outOfStock;
			}
		}

		public bool? IncludeVAT
		{
			get
			{
				// Defaults to false, not null, when no Product is attached, but Product.IncludeVAT
				// can still return null.
				bool? includeVAT = false;

				if (Product != null)
				{
					includeVAT = Product.IncludeVAT;
				}

				return includeVAT;
			}
		}

		public StockPeriod StockPeriod
		{
			get
			{
				// Of the reference-type pass-throughs, only StockPeriod defaults to null; the
				// strings default to an empty string.
				StockPeriod stockPeriod = null;

				if (Product != null)
				{
					stockPeriod = Product.StockPeriod;
				}

				return stockPeriod;
			}
		}

		public bool ConstantStockLevel
		{
			get
			{
				bool constantStockLevel = false;

				if (Product != null)
				{
					constantStockLevel = Product.ConstantStockLevel;
				}

				return constantStockLevel;
			}
		}

		public bool IsDigital
		{
			get
			{
				bool isDigital = false;

				if (Product != null)
				{
					isDigital = Product.IsDigital;
				}

				return isDigital;
			}
		}

		public string Url
		{
			get
			{
				string url = string.Empty;

				if (Product != null)
				{
					url = Product.Url;
				}

				return url;
			}
		}

		public string ImageName
		{
			get
			{
				string imageName = string.Empty;

				if (Product != null)
				{
					imageName = Product.ImageName;
				}

				return imageName;
			}
		}

		#endregion

		#region Methods

		public override IBaseEntityConfig Config
		{
			get
			{
				// Reads Config<SubscriptionOfferConfig>.Current at each call.
				return Config<SubscriptionOfferConfig>.Current;
			}
		}

		/// <summary>
		/// Returns a string that represents the title of the Subscription class.
		/// </summary>
		/// <returns>A string that represents the title of the Subscription class.</returns>
		public override string ToString()
		{
			string title = string.Empty;

			if (Product != null)
			{
				// NullSafe is applied to the product title here, while the Title property above
				// returns Product.Title as it is.
				title = Product.Title.NullSafe();
			}

			return title;
		}

		#endregion
	}
}
