/*
 * Stores one line of an assembled product kit inside a payment order item. It keeps its own copy
 * of reference, title, description, quantity, price and VAT flag in columns, plus optional links
 * to a Product and to the owning PaymentOrderItem. It implements IOrderItem so order code can
 * handle it like any other line. ProductID is read from the linked product, SubTotal multiplies
 * quantity by price, the discount is fixed at zero, and there are never any sub-items. Saving
 * through the order interface ignores the order and calls the object's own Save, and neither
 * relation cascades on save.
 */
using System.Collections.Generic;
using norteNia.BLL.Payment;
using norteNia.Core.Commands;
using norteNia.Core.Config.Constants;
using norteNia.Core.Extension;
using norteNia.Core.Model;
using norteNia.Core.Utilities;
using norteNia.Core.Validation.Regex;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Config.Orders;
using norteNia.DAL.Enums;
using norteNia.Validation.Attributes;
using Core.DBO.Entity.Products;

namespace Core.DBO.Entity.Orders
{
	[Table("ProductKitAssemblyItems", EntityTitle = "Product Kit Assembly Item")]
	public class ProductKitAssemblyItem: DBBusinessObject<ProductKitAssemblyItem>, IBusinessObject, IOrderItem, IEntity<int>
	{
		#region [ Constants ]
		public const int MaxDescriptionLength = 255;
		
		/// <summary>
		/// The dotted paths reach through the PaymentOrderItem relation, so item queries can filter
		/// by the owning item or by the payment order above it.
		/// </summary>
		public const string PPaymentOrderItemID = "PaymentOrderItem.PaymentOrderItemID";
		public const string PPaymentOrderID = "PaymentOrderItem.PaymentOrder.PaymentOrderID";
		public const string PProductID = "ProductID";
		public const string PReference = "Reference";
		public const string PTitle = "Title";
		public const string PQuantity = "Quantity";
		public const string PPrice = "Price";
		public const string PIsDebugObject = "IsDebugObject";
		public const string PIsDigital = "IsDigital";
		public const string PDescription = "Description";
		public const string PIncludeVAT = "IncludeVAT";
		#endregion

		#region [ Storage ]
		private PaymentOrderItem paymentOrderItem;
		private int? productKitAssemblyItemID;
		private string reference;
		private string title;
		private string description;
		private int quantity;
		private Product product;
		private decimal price;
		private bool? includeVAT;
		private bool isDigital;
		private bool isDebugObject;
		#endregion

		#region [ Properties ]
		[PrimaryKey]
		[Column]
		public int? ProductKitAssemblyItemID
		{
			get { return productKitAssemblyItemID; }
			set { productKitAssemblyItemID = value; }
		}

		/// <summary>
		/// CascadeTypes.None means saving this item does not save its PaymentOrderItem, so the
		/// parent has to be persisted by its own Save.
		/// </summary>
		[SaveAction(CascadeTypes.None)]
		[ManyToOneRelation("PaymentOrderItemID", "PaymentOrderItemID", "PaymentOrderItems", "PaymentOrderItemID")]
		public PaymentOrderItem PaymentOrderItem
		{
			get { return paymentOrderItem; }
			set { paymentOrderItem = value; }
		}

		/// <summary>
		/// AllowNulls lets an item exist with no linked product, and ProductID then reports null.
		/// </summary>
		[ManyToOneRelation("ProductID", "ProductID", "Products", "ProductID", ParseInnerProperties = false, MainTableAlias = "KitProduct")]
		[SaveAction(CascadeTypes.None)]
		[AllowNulls]
		public Product Product
		{
			get { return product; }
			set { product = value; } 
		}

		[Column]
		[DisplayName("Reference")]		
		public string Reference
		{
			get { return reference; }
			set { reference = value; }
		}

		[DisplayName("Title")]
		[Column]
		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		[Column]
		[DisplayName("Summary")]
		public string Description
		{
			get { return description; }
			// Tags are cut first and the result is then shrunk against MaxDescriptionLength (255).
			// The getter therefore returns the processed text rather than the value that was
			// assigned.
			set { description = TextUtility.ShrinkText(TextUtility.CutTags(value), MaxDescriptionLength); }
		}

		/// <summary>
		/// The positive-integer check runs only when validation runs; the setter itself accepts any
		/// int, including zero or negatives.
		/// </summary>
		[RequiredValidator]
		[Column]
        [RegularExpressionValidator(RegexKey = RegexTemplates.PositiveIntegerNumber)]
		[DisplayName("Quantity")]
		public int Quantity
		{
			get { return quantity; }
			set { quantity = value; } 
		}

		[DisplayName("Price")]
		[Column]
		public decimal Price
		{
			get { return price; }
			set { price = value; }
		}

		[Column]
		[DisplayName("Is Digital")]
		public bool IsDigital
		{
			get { return isDigital; }
			set { isDigital = value; }
		}

		[Column]
		[DisplayName("Include VAT")]
		public bool? IncludeVAT
		{
			get { return includeVAT; }
            set { includeVAT = value; }
		}

		[Column]
		[DisplayName("IsDebugObject")]
		public override bool IsDebugObject
		{
			get { return isDebugObject; }
			set { isDebugObject = value; }
		}
		#endregion

		#region [ IOrderItem ]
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
		
		/// <summary>
		/// Explicit interface member: code holding an IOrderItem sees a plain bool with null read
		/// as false, while code holding the class sees the nullable column.
		/// </summary>
		bool IOrderItem.IncludeVAT
		{
			get
			{
				var result = false;
				if (IncludeVAT != null)
					result = IncludeVAT.Value;
				return result;
			}
		}
		
		public decimal SubTotal
		{
			// For example, Quantity 3 and Price 12.50 give 37.50; no discount or VAT is applied
			// here.
			get { return Quantity * Price; }
		}

	    /// <summary>
	    /// Always reads 0 and discards assignments, so order-level discount code cannot change this
	    /// line's total.
	    /// </summary>
	    public decimal DiscountAmount
	    {
            get { return 0; }
            set {}
	    }
		
		public bool IsComplex
		{
			get { return false; }
		}
		
		/// <summary>
		/// A single list is shared by every instance and returned from SubItems, so it has to stay
		/// empty.
		/// </summary>
		private static readonly IList<IOrderItem> emptyList = new List<IOrderItem>();

		public IList<IOrderItem> SubItems
		{
			get { return emptyList; }
		}
		
		/// <summary>
		/// The order argument is not used; the item is saved through the base Save alone.
		/// </summary>
		public CommandResultInfo Save(IOrder order)
		{
			return Save();
		}
		#endregion

		/// <summary>
		/// The config is not stored per instance; it is resolved each time from the shared
		/// Config&lt;ProductKitAssemblyItemConfig&gt;.Current.
		/// </summary>
		IBaseEntityConfig IBusinessObject.Config
		{
			get { return Config<ProductKitAssemblyItemConfig>.Current; }
		}

		public override string ToString()
		{
			return Title.NullSafe();
		}
	}
}
