/*
 * Maps the OrderTypes table to an entity that holds only an ID and a name. The table attribute
 * sets IsDebugable to false, and unlike the neighbouring entities this class declares no
 * IsDebugObject column.
 */
using norteNia.Core;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using System;

namespace Core.DBO.Entity.Orders
{
    [Table("OrderTypes", EntityTitle="Order Type", IsDebugable = false)]
    public class OrderType : DBBusinessObject<OrderType>
    {
        #region props

        #region Public Property Names
        public const string POrderTypeID    = "OrderTypeID";
        public const string PName           = "Name";
        #endregion

        #region Fields
        private int? orderTypeID;
        private string name;
        #endregion

        #region Public Properties

        [DisplayName("Order Type ID")]
        [Column]
        [PrimaryKey(IsIdentity = false)]
        public int? OrderTypeID
        {
            get { return orderTypeID; }
            set { orderTypeID = value; }
        }

        [DisplayName("Name")]
        [Column]
        public string Name {
            get { return name; }
            set { name = value; }
        }
        #endregion

        #endregion
    }
}
