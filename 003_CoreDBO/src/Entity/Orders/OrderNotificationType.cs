/*
 * Lookup table of notification kinds, made of an ID and a name, which OrderNotification.Type
 * refers to. The Table attribute sets IsDebugable = false. The key is not an identity column.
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
    [Table("OrderNotificationTypes", IsDebugable = false, EntityTitle = "Order Notification Type")]
    public class OrderNotificationType : DBBusinessObject<OrderNotificationType>
    {
        public const string POrderNotificationTypeID = "OrderNotificationTypeID";
        public const string PName = "Name";

        #region Fields

        private int orderNotificationTypeID;
        private string name;

        #endregion Fields

        #region Properties
        #region Primary properties

        /// <summary>
        /// IsIdentity = false, and the key is a plain int. An unassigned instance holds 0, so the
        /// ID is set by the code that creates the row.
        /// </summary>
        [RequiredValidator]
        [PrimaryKey(IsIdentity = false)]
        [Column]
        [DisplayName("PaymentTypeID")]
        public int OrderNotificationTypeID
        {
            get { return orderNotificationTypeID; }
            set { orderNotificationTypeID = value; }
        }

        [DisplayName("Name")]
        [Column]
        [RequiredValidator]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        #endregion Primary properties
        #endregion Properties
    }
}
