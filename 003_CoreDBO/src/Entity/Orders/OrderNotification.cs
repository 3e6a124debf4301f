/*
 * Records that a notification of a given type was sent for a payment order, and when. It is stored
 * in OrderNotifications. The type comes from OrderNotificationTypes and the order from
 * PaymentOrders. SendDate carries the only validator.
 */
#region Using Directives

using System;
using Core.DBO.Entity.Products;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;

#endregion

namespace Core.DBO.Entity.Orders
{
    [Table("OrderNotifications", EntityTitle = "Order Notification")]
    public class OrderNotification : DBBusinessObject<OrderNotification>
    {
        public const string POrderNotificationID = "OrderNotificationID";
        public const string PSendDate = "SendDate";
        public const string POrder = "Order";
        /// <summary>
        /// The property is named Order, but its key path goes through the related entity's
        /// PaymentOrderID. Criteria must use this path, not Order.OrderID.
        /// </summary>
        public const string POrderID = "Order.PaymentOrderID";
        public const string PType = "Type";
        public const string PTypeID = "Type.OrderNotificationTypeID";

        #region Fields

        private int? orderNotificationID;
        private OrderNotificationType type;
        private DateTime? sendDate;
        private PaymentOrder order;

        #endregion Fields

        [Column]
        [PrimaryKey]
        public int? OrderNotificationID
        {
            get { return orderNotificationID; }
            set { orderNotificationID = value; }
        }

        /// <summary>
        /// Neither this relation nor Order declares SaveAction or DeleteAction, unlike the
        /// relations in OrderDiscount.
        /// </summary>
        [ManyToOneRelation("OrderNotificationTypeID", "OrderNotificationTypeID", "OrderNotificationTypes", "OrderNotificationTypeID")]
        public OrderNotificationType Type
        {
            get { return type; }
            set { type = value; }
        }

        [Column]
        [RequiredValidator]
        public DateTime? SendDate
        {
            get { return sendDate; }
            set { sendDate = value; }
        }

        [ManyToOneRelation("PaymentOrderID", "PaymentOrderID", "PaymentOrders", "PaymentOrderID", ParseInnerProperties=false)]
        public PaymentOrder Order
        {
            get { return order; }
            set { order = value; }
        }

        /// <summary>
        /// An auto-property, so there is no backing field here, unlike the other entities.
        /// </summary>
        [Column]
        public override bool IsDebugObject
        {
            get;
            set;
        }
    }
}
