/*
 * Links one payment order to one discount code, as a row of the OrderDiscounts table.
 * BindingEntity names both sides. Each side is a many-to-one relation with table aliases po and dc
 * and no cascading. The constants give callers the relation names and the dotted key paths used
 * when filtering by either side.
 */
using Core.DBO.Entity.Discount;
using norteNia.DAL.Enums;

namespace Core.DBO.Entity.Orders
{
    using norteNia.DAL.Attributes.Schema;
    using norteNia.Validation.Attributes;

    /// <summary>
    /// The two relation names and key paths here match PPaymentOrder/PPaymentOrderID and
    /// PDiscountCode/PDiscountCodeID. Renaming a property means changing both places.
    /// </summary>
    [Table("OrderDiscounts", EntityTitle = "OrderDiscount")]
    [BindingEntity("PaymentOrder", "DiscountCode", "PaymentOrder.PaymentOrderID", "DiscountCode.DiscountCodeID")]
    public class OrderDiscount : norteNia.DAL.BusinessObjects.DBBusinessObject<OrderDiscount>
    {
        public const string POrderDiscountID = "OrderDiscountID";
        public const string PPaymentOrder = "PaymentOrder";
        public const string PPaymentOrderID = "PaymentOrder.PaymentOrderID";
        public const string PDiscountCode = "DiscountCode";
        public const string PDiscountCodeID = "DiscountCode.DiscountCodeID";
        public const string PIsDebugObject = "IsDebugObject";
        #region Fields

        private int? orderDiscountID;

        private PaymentOrder paymentOrder;

        private DiscountCode discountCode;
        private bool isDebugObject;

        #endregion Fields
        [Column]
        [PrimaryKey]
        [DisplayName("OrderDiscountID")]
        [RequiredValidator]
        public int? OrderDiscountID
        {
            get { return orderDiscountID; }
            set { orderDiscountID = value; }
        }

        /// <summary>
        /// Both relations set ParseInnerProperties = false and distinct aliases (po, dc).
        /// SaveAction and DeleteAction are None, so storing or removing the link row sets no
        /// cascade to the order or the code.
        /// </summary>
        [ManyToOneRelation("PaymentOrderID", "PaymentOrderID", "PaymentOrders", "PaymentOrderID", MainTableAlias="po", ParseInnerProperties=false)]
        [SaveAction(CascadeTypes.None)]
        [DeleteAction(CascadeTypes.None)]
        public PaymentOrder PaymentOrder
        {
            get { return paymentOrder; }
            set { paymentOrder = value; }
        }

        [ManyToOneRelation("DiscountCodeID", "DiscountCodeID", "DiscountCodes", "DiscountCodeID", MainTableAlias = "dc", ParseInnerProperties = false)]
        [SaveAction(CascadeTypes.None)]
        [DeleteAction(CascadeTypes.None)]
        public DiscountCode DiscountCode
        {
            get { return discountCode; }
            set { discountCode = value; }
        }

        [Column]
        [DisplayName("IsDebugObject")]
        public override bool IsDebugObject
        {
            get { return isDebugObject; }
            set { isDebugObject = value; }
        }
    }
}
