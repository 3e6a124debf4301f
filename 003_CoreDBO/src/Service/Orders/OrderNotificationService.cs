/*
 * Records and checks the notifications sent for payment orders. IsNotificationSent counts stored
 * rows for an order and notification type. CreateNotification loads the order, looks up the type
 * from the enum value, stamps the current time and saves. CreateNotification does not consult
 * IsNotificationSent itself, so any check for an earlier send is left to the caller.
 */
using System;
using Core.DBO.Service.Customers;

using Core.DBO.Static;
using Core.DBO.Entity.Orders;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;


namespace Core.DBO.Service.Orders
{
    public class OrderNotificationService : Factory<OrderNotification>
    {
        #region Properties

        private static readonly Object syncRoot = new Object();
        private static OrderNotificationService instance;

        public static OrderNotificationService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new OrderNotificationService();

                        Current = instance;
                    }
                    return instance;
                }
            }
        }
        #endregion
        #region Constructors
        protected OrderNotificationService()
        { }
        #endregion
        #region Methods: public
        public Boolean IsNotificationSent(Int32? orderId, OrderNotificationTypes notificationType)
        {
            var condition = Expression.And(
                Expression.Equal(OrderNotification.POrderID, orderId),
                Expression.Equal(OrderNotification.PTypeID, (Int32)notificationType));
            // Any count above zero means a notification of this type has already been recorded for
            // the order.
            return GetCount(condition) > 0;
        }

        public OrderNotification CreateNotification(Int32? orderId, OrderNotificationTypes notificationType)
        {
            var notification = new OrderNotification();
            // The order is loaded through the shared PaymentOrder factory by ID.
            notification.Order = Factory<PaymentOrder>.Current.GetByID(orderId);
            // The enum's integer value is the key into the notification type collection.
            notification.Type = OrderNotificationsTypeCollection.Instance[(Int32)notificationType];
            // DateTimeUtility.Now supplies the send time.
            notification.SendDate = DateTimeUtility.Now;
            notification.Save();

            return notification;
        }

        #endregion
    }
}
