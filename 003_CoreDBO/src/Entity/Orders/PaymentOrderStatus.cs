/*
 * Maps a PaymentOrderStatuses lookup row to an ID and a display name. PaymentOrder compares this
 * ID with PaymentOrderStatuses enum values cast to int.
 */
using norteNia.Validation.Attributes;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using DAL = norteNia.DAL;
using Validation = norteNia.Validation;

namespace Core.DBO.Entity.Orders
{
    [DAL.Attributes.Schema.Table("PaymentOrderStatuses", IsDebugable = false, EntityTitle = "Status of Order")]
    public class PaymentOrderStatus : DBBusinessObject<PaymentOrderStatus>
    {
        #region constants

        public const string PPaymentOrderStatusID = "PaymentOrderStatusID";
        public const string PName = "Name";

        #endregion

        private int paymentOrderStatusID;
        private string name;

        /// <summary>
        /// Not an identity key, so each ID is assigned explicitly and must match the
        /// PaymentOrderStatuses values that PaymentOrder checks against.
        /// </summary>
        [PrimaryKey(IsIdentity = false)][Validation.Attributes.RequiredValidator][DisplayName("PaymentOrderStatusID")]
        [DAL.Attributes.Schema.Column]
        public int PaymentOrderStatusID
        {
            get { return this.paymentOrderStatusID; }
            set { this.paymentOrderStatusID = value; }
        }

        [DAL.Attributes.Schema.Column][DisplayName("Name")][RequiredValidator]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public override string ToString()
        {
            // Shows the status by its Name in lists and text.
            return Name;
        }
    }
}
