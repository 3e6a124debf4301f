/*
 * Maps a PaymentOrderItems row: one line of a PaymentOrder, with quantity, unit price, optional
 * product and VAT flag, exposed to the payment layer as IOrderItem. A complex item stands for a
 * kit whose parts SubItems loads on demand as ProductKitAssemblyItem rows. For such an item,
 * IsDigital is worked out from the parts rather than the stored flag. Save(IOrder) links the item
 * to its order before saving it.
 */
using System.Collections.Generic;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.Enums;
using Core.DBO.Service.Orders;
using norteNia.Core.Validation.Regex;
using Core.DBO.Entity.Products;
using norteNia.BLL.Payment;
using System.Collections;
using norteNia.Core.Commands;
using norteNia.Core.Extension;
using norteNia.Core.Utilities;
using DAL = norteNia.DAL;

namespace Core.DBO.Entity.Orders
{
    [DAL.Attributes.Schema.Table("PaymentOrderItems", EntityTitle = "Order Item")]
    public class PaymentOrderItem : DBBusinessObject<PaymentOrderItem>, norteNia.BLL.Payment.IOrderItem, IBusinessObject
    {
        #region constants

        /// <summary>
        /// The length limit passed to ShrinkText whenever Description is set.
        /// </summary>
        public const int MaxDescriptionLength = 255;
        public const string PPaymentOrderItemID = "PaymentOrderItemID";
        /// <summary>
        /// Query path that PaymentOrder.EnsureOrderItems uses to load an order's items.
        /// </summary>
        public const string PPaymentOrderID = "PaymentOrder.PaymentOrderID";
        public const string PProductID = "Product.ProductID";
        public const string PReference = "Reference";
        public const string PTitle = "Title";
        public const string PQuantity = "Quantity";
        public const string PPrice = "Price";
        public const string PIsDebugObject = "IsDebugObject";
        public const string PIsDigital = "IsDigital";
        public const string PDescription = "Description";
        public const string PDiscountAmount = "DiscountAmount";
        public const string PIncludeVAT = "IncludeVAT";
        public const string PSubTotal = "SubTotal";

        #endregion

        #region fields

        private PaymentOrder paymentOrder;
        private int? paymentOrderItemID;
        private string reference;
        private string title;
        private string description;
        private int quantity;
        private decimal price;
        private decimal discountAmount;
        private bool? includeVAT;
        private bool isDigital;
        private bool isDebugObject;
        private bool isComplex;
        /// <summary>
        /// Cached kit parts, null until SubItems is first read.
        /// </summary>
        private IList<IOrderItem> subItems;
        private Product product;

        #endregion

        #region properties

        [PrimaryKey][Column][DisplayName("PaymentOrderItemID")]
        public int? PaymentOrderItemID
        {
            get { return this.paymentOrderItemID; }
            set { this.paymentOrderItemID = value; }
        }

        [ManyToOneRelation("PaymentOrderID", "PaymentOrderID", "PaymentOrders", "PaymentOrderID")]
        [SaveAction(CascadeTypes.None)]
        public PaymentOrder PaymentOrder
        {
            get { return this.paymentOrder; }
            set { this.paymentOrder = value; }
        }

        [ManyToOneRelation("ProductID", "ProductID", "Products", "ProductID", ParseInnerProperties = true)]
        [AllowNulls]
        [SaveAction(CascadeTypes.None)]
        public Product Product
        {
            get { return this.product; }
            set { this.product = value; }
        }

        [DisplayName("Reference")]
        [DAL.Attributes.Schema.Column]
        public string Reference
        {
            get { return this.reference; }
            set { this.reference = value; }
        }

        [DAL.Attributes.Schema.Column][DisplayName("Title")]
        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }

        [DisplayName("Summary")]
        [DAL.Attributes.Schema.Column]
        public string Description
        {
            get { return this.description; }
            set
            {
                // Tags are cut before shrinking, so the limit applies to the text that is stored,
                // not to the raw input.
                description = TextUtility.ShrinkText(TextUtility.CutTags(value), MaxDescriptionLength);
            }
        }

        [DAL.Attributes.Schema.Column]
        [DisplayName("Quantity")]
        [RegularExpressionValidator(RegexKey = RegexTemplates.Number)]
        [RequiredValidator]
        public int Quantity
        {
            get { return this.quantity; }
            set { this.quantity = value; }
        }

        [DAL.Attributes.Schema.Column][DisplayName("Price")]
        public decimal Price
        {
            get { return this.price; }
            set { this.price = value; }
        }

        [DAL.Attributes.Schema.Column][DisplayName("Discount Price")]
        public decimal DiscountAmount
        {
            get { return this.discountAmount; }
            set { this.discountAmount = value; }
        }

        public decimal SubTotal
        {
            // Not a column. It is computed on each read and ignores DiscountAmount: 3 × 4.50 gives
            // 13.50.
            get { return Quantity * Price; }
        }

        [DAL.Attributes.Schema.Column][DisplayName("Is Digital")]
        public bool IsDigital
        {
            get
            {
                bool result = isDigital;
                // For a complex item with at least one part, the result is true only when every
                // part is digital, so three parts with one physical part give false. A complex
                // item with no parts, like a simple item, returns the stored flag. Reading this
                // may query the database through SubItems.
                if (IsComplex)
                {
                    if (SubItems.Count > 0)
                    {
                        result = true;

                        foreach (IOrderItem item in SubItems)
                        {
                            if (!item.IsDigital)
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                }

                return result;
            }
            // Stores the flag only. On read it is ignored for complex items that have parts.
            set { this.isDigital = value; }
        }

        [DAL.Attributes.Schema.Column]
        public bool IsComplex
        {
            get { return this.isComplex; }
            set { this.isComplex = value; }
        }

        [DAL.Attributes.Schema.Column][DisplayName("Include VAT")]
        public bool? IncludeVAT
        {
            get { return this.includeVAT; }
            set { this.includeVAT = value; }
        }

        [DAL.Attributes.Schema.Column][DisplayName("IsDebugObject")]
        public override bool IsDebugObject
        {
            get { return this.isDebugObject; }
            set { this.isDebugObject = value; }
        }

        public int? ProductID
        {
            // Null when no product is linked.
            get { int? result; result = null; if (this.Product != null) { result = this.Product.ProductID; } return result; }
        }
        #endregion

        #region IOrderItem Members

        bool IOrderItem.IncludeVAT
        {
            // A null IncludeVAT is reported as false.
            get { bool result = false; if (IncludeVAT != null) { result = IncludeVAT.Value; } return result; }
        }

        public IList<IOrderItem> SubItems
        {
            get
            {
                if (subItems == null)
                {
                    // Kit parts are matched by this item's own ID.
                    ICriterion condition = Expression.Equal("PaymentOrderItem.PaymentOrderItemID", this.paymentOrderItemID);
                    // Loaded once and then cached, so later changes in the database are not seen
                    // by this instance.
                    subItems = DAL.BusinessObjects.Factory<ProductKitAssemblyItem>.Current.GetItems(condition)
                        .ConvertAll<IOrderItem>(x => x);
                }
                return subItems;
            }
        }

        public CommandResultInfo Save(IOrder order)
        {
            // The as cast gives null when the order is not a PaymentOrder, which leaves
            // PaymentOrder null before Save runs.
            this.PaymentOrder = order as PaymentOrder;
            return this.Save();
        }

        #endregion

        #region methods

        public static string GetFormattedOrderID(int? paymentOrderItemID) 
        {
            // Same eight-digit padding as PaymentOrder.GetFormatedOrderID. For example, 7 gives
            // 00000007.
            return string.Format("{0:D8}",paymentOrderItemID);
        }

        #endregion

        #region Config
        /// <summary>
        /// Gets the config for the class
        /// </summary>
        /// <value></value>
        /// <returns>Configuration for the class</returns>
        DAL.BusinessObjects.IBaseEntityConfig DAL.BusinessObjects.IBusinessObject.Config
        {
            // Explicit IBusinessObject implementation. It returns the shared
            // PaymentOrderItemConfig.Current instance.
            get { return Core.DBO.Config.Orders.PaymentOrderItemConfig.Current; }
        }
        #endregion

        public override string ToString()
        {
            return this.Title.NullSafe();
        }
    }
}
