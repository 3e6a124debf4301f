/*
 * Maps a PaymentTypes lookup row to an ID, name and description. The PaymentOrderService-style
 * singleton PaymentTypeService acts as its factory.
 */
using System;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using norteNia.Validation.Attributes;
using Core.DBO.Service.Orders;
using DAL = norteNia.DAL;

namespace Core.DBO.Entity.Orders
{
    [DAL.Attributes.Schema.Table("PaymentTypes", IsDebugable = false, EntityTitle = "Payment Type")]
    public class PaymentType : DBBusinessObject<PaymentType>
    {
        #region constants

        public const string PPaymentTypeID = "PaymentTypeID";
        public const string PName = "Name";
        public const string PDescription = "Description";

        #endregion

        private int paymentTypeID;
        private string name;
        private string description;
        
        /// <summary>
        /// Not an identity key, so IDs are assigned explicitly. PaymentOrder.IsByInvoice compares
        /// this value with PaymentTypes.Invoice cast to int, so that row's ID must match the enum
        /// value.
        /// </summary>
        [DisplayName("PaymentTypeID")]
        [DAL.Attributes.Schema.Column]
        [RequiredValidator]
        [PrimaryKey(IsIdentity = false)]
        public int PaymentTypeID
        {
            get { return this.paymentTypeID; }
            set { this.paymentTypeID = value; }
        }

        [DisplayName("Name")]
        [RequiredValidator]
        [DAL.Attributes.Schema.Column]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        [DAL.Attributes.Schema.Column]
        [DisplayName("Description")]
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        #region business

        /// <summary>
        /// Gets the factory.
        /// </summary>
        /// <value>The factory.</value>
        public override Factory<PaymentType> Factory
        {
            // Returns the shared PaymentTypeService singleton.
            get { return PaymentTypeService.Instance; }
        }

        #endregion
    }
}
