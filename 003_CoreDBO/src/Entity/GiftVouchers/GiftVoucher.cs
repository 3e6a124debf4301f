/*
 * Represents a gift voucher as a product by wrapping a linked Product and exposing that product's
 * data through the IProduct members. Each getter derived from the Product starts from a default
 * and replaces it only when Product is set. A voucher without a Product therefore reads as empty
 * strings, zero, false or null instead of throwing. Enabled is the one writable derived value and
 * mirrors OutOfStock inverted. The P constants are property paths, mostly into the Product, and
 * Config ties the entity to GiftVoucherConfig.
 */
#region Using Directives

using System;
using System.Linq;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.Enums;
using norteNia.Core.Config.Constants;
using Core.DBO.Config.GiftVouchers;
using norteNia.Core.Extension;
using Core.DBO.Entity.Products;
#endregion

namespace Core.DBO.Entity.GiftVouchers
{
	/// <summary>
	/// The Table attribute names GiftVouchers as the storage table.
	/// </summary>
	[Table("GiftVouchers", EntityTitle="GiftVoucher")]
    public class GiftVoucher : DBBusinessObject<GiftVoucher>, IProduct
    {
        #region Constants

        public const string PGiftVoucherID = "GiftVoucherID";
        public const string PProduct = "Product";
        /// <summary>
        /// Every constant except PGiftVoucherID, PProduct and PEnabled is a path into the Product,
        /// and some of them go further into ProductType or StockPeriod.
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
        /// <summary>
        /// Names Enabled, which has no Column attribute; its CompositeProperty ties it to
        /// Product.OutOfStock instead.
        /// </summary>
        public const string PEnabled = "Enabled";
        #endregion

        #region Fields

        private int? giftVoucherID;
        private Product product;
        private bool isDebugObject;
        #endregion

        #region Public Properties

        [PrimaryKey, Column]
        public int? GiftVoucherID
        {
            get { return this.giftVoucherID; }
            set { this.giftVoucherID = value; }
        }

        /// <summary>
        /// SaveAction All is the broadest cascade in these entities: the voucher's Product is
        /// declared to be saved along with it, whereas the review and instance relations declare
        /// None.
        /// </summary>
        [ManyToOneRelation("ProductID", "ProductID", "Products", "ProductID", ParseInnerProperties=false)]
        [SaveAction(norteNia.DAL.Enums.CascadeTypes.All)]
        public Product Product
        {
            get { return this.product; }
            set { this.product = value; }
        }

        /// <summary>
        /// Not referenced in Products Entity only Product object
        /// </summary>
        /// <value></value>
        [CompositeProperty(new string[] {"Product.OutOfStock"})]
        public bool Enabled
        {
            // False when no Product is linked; otherwise the inverse of OutOfStock, so an in-stock
            // product gives true.
            get
            {
                var result = false;

                if (this.Product != null)
                    result = (!this.Product.OutOfStock);

                return result;
            }
            // Writes through to the Product, so setting true stores OutOfStock false. With no
            // Product the value is dropped, and the getter still reports false.
            set
            {
                if (this.Product != null)
                    this.Product.OutOfStock = (!value);
            }
        }

        #endregion

        #region IProduct Members

        /// <summary>
        /// 	<para name="(get)">Gets the product ID.</para>
        /// </summary>
        public int? ProductID
        {
            get
            {
                // Null stands for no linked Product, which matches the nullable type.
                int? result = null;

                if (this.Product != null)
                    result = this.Product.ProductID;

                return result;
            }
        }

        /// <summary>
        /// 	<para name="(get)">Gets the reference.</para>
        /// </summary>
        public string Reference
        {
            get
            {
                // Empty string when no Product is linked; otherwise the Product's value is passed
                // back unchanged.
                string result = string.Empty;

                if (this.Product != null)
                    result = this.Product.Reference;

                return result;
            }
        }

        /// <summary>
        /// 	<para name="(get)">Gets the product title.</para>
        /// </summary>
        public string Title
        {
            get
            {
                string result = string.Empty;

                if (this.Product != null)
                    result = this.Product.Title;

                return result;
            }
        }

        /// <summary>
        /// 	<para name="(get)">Gets the product description.</para>
        /// </summary>
        public string Description
        {
            get
            {
                string result = string.Empty;

                if (this.Product != null)
                    result = this.Product.Description;

                return result;
            }
        }

        /// <summary>
        /// 	<para name="(get)">Gets the summary.</para>
        /// </summary>
        public string Summary
        {
            get
            {
                string result = string.Empty;

                if (this.Product != null)
                    result = this.Product.Summary;

                return result;
            }
        }

        /// <summary>
        /// 	<para name="(get)">Gets the quantity.</para>
        /// </summary>
        public int Quantity
        {
            get
            {
                // Zero when no Product is linked, the same default that Price uses below.
                int result = 0;

                if (this.Product != null)
                    result = this.Product.Quantity;

                return result;
            }
        }

        /// <summary>
        /// 	<para name="(get)">Gets the price.</para>
        /// </summary>
        public decimal Price
        {
            get
            {
                decimal result = 0;

                if (this.Product != null)
                    result = this.Product.Price;

                return result;
            }
        }

        /// <summary>
        /// 	<para name="(get)">Gets a value indicating whether this <see cref="Product"/> is out of stock.</para>
        /// </summary>
        /// <value><c>true</c> if out of stock; otherwise, <c>false</c>.</value>
        public bool OutOfStock
        {
            get
            {
                // A voucher with no Product reports false here, and Enabled also reports false, so
                // the two mirror each other only when a Product is present.
                bool result = false;

                if (this.Product != null)
                    result = this.Product.OutOfStock;

                return result;
            }
        }

        /// <summary>
        /// 	<para name="(get)">Gets a value indicating whether [include VAT].</para>
        /// </summary>
        /// <value><c>true</c> if [include VAT]; otherwise, <c>false</c>.</value>
        public bool? IncludeVAT
        {
            get
            {
                // Defaults to false rather than null when there is no Product; with a Product the
                // value comes from Product.IncludeVAT.
                var result = new bool?(false);
                
                if (this.Product != null)
                    result = this.Product.IncludeVAT;

                return result;
            }
        }

        /// <summary>
        /// 	<para name="(get)">Gets the item's stock period.</para>
        /// </summary>
        /// <value>The stock period.</value>
        public StockPeriod StockPeriod
        {
            get
            {
                // Null when there is no Product, so callers must check the result before using it.
                StockPeriod result = null;

                if (this.Product != null)
                    result = this.Product.StockPeriod;

                return result;
            }
        }

        /// <summary>
        /// 	<para name="(get)">Gets a value indicating whether [constant stock level].</para>
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [constant stock level]; otherwise, <c>false</c>.
        /// </value>
        public bool ConstantStockLevel
        {
            get
            {
                bool result = false;

                if (this.Product != null)
                    result = this.Product.ConstantStockLevel;

                return result;
            }
        }

        /// <summary>
        /// 	<para name="(get)">Gets a value indicating whether this instance is digital.</para>
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is digital; otherwise, <c>false</c>.
        /// </value>
        public bool IsDigital
        {
            get
            {
                // Also false with no Product, so this getter does not treat a voucher without a
                // Product as digital.
                bool result = false;

                if (this.Product != null)
                    result = this.Product.IsDigital;

                return result;
            }
        }

        public string Url
        {
            get
            {
                string result = string.Empty;

                if (this.Product != null)
                    result = this.Product.Url;

                return result;
            }
        }

		#endregion

        /// <summary>
        /// Declared outside the IProduct region, but it follows the same pattern and gives an empty
        /// string when there is no Product.
        /// </summary>
        public string ImageName
        {
            get
            {
                string result = string.Empty;

                if (this.Product != null)
                    result = this.Product.ImageName;

                return result;
            }
        }

        /// <summary>
        /// Stored as a column and backed by a plain field, overriding the base IsDebugObject.
        /// </summary>
        [Column]
        public override bool IsDebugObject
        {
            get { return this.isDebugObject; }
            set { this.isDebugObject = value; }
        }

        #region Overrides

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"></see>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"></see>.
        /// </returns>
        public override string ToString()
        {
            // Starts from null, so without a Product, NullSafe receives null and supplies the
            // result rather than Title being read from a missing object.
            string result = null;

            if (this.Product != null)
                result = this.Product.Title;

            return result.NullSafe();
        }

        /// <summary>
        /// Returns Config&lt;GiftVoucherConfig&gt;.Current on each read; this class keeps no copy
        /// of it.
        /// </summary>
        public override IBaseEntityConfig Config
        {
            get
            {
                return Config<GiftVoucherConfig>.Current;
            }
        }

        #endregion
    }
}
