/*
 * Describes one row of the OrderReports table as a report entity. An order ID, customer email,
 * posting date, totals and a debug flag are marked as columns. Status, payment type and customer
 * role are related objects reached through many-to-one relation attributes. The string constants
 * give property paths by name, including dotted paths such as "Status.Name" that step into a
 * related object. Configuration comes from OrderReportItemConfig.Current.
 */
using norteNia.DAL.BusinessObjects;
using System;
using Core.DBO.Config.Orders;
using norteNia.DAL.Attributes.Schema;
using Core.DBO.Entity.Security;


namespace Core.DBO.Entity.Orders
{
    [Table("OrderReports", EntityTitle="Order Report Item")]
    public class OrderReportItem : DBBusinessObject<OrderReportItem>
    {		
        #region props
		
        #region Public Property Names
        /// <summary>
        /// Each constant matches a property of this class or, when dotted, a property on a related
        /// object. Renaming a property without updating its constant leaves the constant pointing
        /// at a path that no longer exists.
        /// </summary>
        public const string PPostedDate         = "PostedDate";
        public const string PEmail              = "Email";
        public const string PStatusName         = "Status.Name";
        public const string PPaymentTypeName    = "PaymentType.Name";
        public const string PStatus             = "Status";
        public const string PPaymentType        = "PaymentType";
        public const string PGrandTotal       = "GrandTotal";
        public const string PVat       = "VAT";
        public const string PCustomerRoleName       = "CustomerRole.Name";
        #endregion

        #region Fields		
		private int? paymentOrderID;
        private string email;
        private DateTime? postedDate;
        private PaymentOrderStatus status;
        private PaymentType paymentType;
        private decimal? grandTotal;
        private decimal vat;
        private AccountType customerRole;
        private bool isDebugObject;
        #endregion
		
		#region Public Properties		
		/// <summary>
		/// The ID is nullable, so an unset value reads as null rather than 0.
		/// </summary>
		[PrimaryKey]
        [DisplayName("Order ID")]
        [Column]
        public int? PaymentOrderID{
            get{ return paymentOrderID; }
            set{ paymentOrderID = value; }
        }
		
		[Column()]
        [DisplayName("Email")]
        public string Email
        {
            get { return email; }
            set { email = value; }
        }
		
		[DisplayName("Posted Date")]
		[Column()]
		public DateTime? PostedDate{
            get{ return postedDate; }
            set{ postedDate = value; }
        }

        /// <summary>
        /// This property is not marked as a column. Its relation attribute names the
        /// PaymentOrderStatuses table and the PaymentOrderStatusID key instead, and PaymentType and
        /// CustomerRole below follow the same pattern.
        /// </summary>
        [ManyToOneRelation("PaymentOrderStatusID", "PaymentOrderStatusID", "PaymentOrderStatuses", "PaymentOrderStatusID")]
        [DisplayName("Status")]
        public PaymentOrderStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        [DisplayName("Payment Method")]
        [ManyToOneRelation("PaymentTypeID", "PaymentTypeID", "PaymentTypes", "PaymentTypeID")]
        public PaymentType PaymentType
        {
            get { return paymentType; }
            set { paymentType = value; }
        }
        
        [Column]
        [DisplayName("Grand Total")]
        public decimal? GrandTotal {
            get { return grandTotal; }
            set { grandTotal = value; }
        }
        
        /// <summary>
        /// Unlike GrandTotal, VAT is a plain decimal, so an unset value reads as 0 rather than
        /// null.
        /// </summary>
        [Column]
        [DisplayName("VAT")]
        public decimal VAT {
            get { return vat; }
            set { vat = value; }
        }
        
        [ManyToOneRelation("AccountTypeID", "AccountTypeID", "AccountTypes", "AccountTypeID")]
        [DisplayName("Customer Role")]
        public AccountType CustomerRole {
            get { return customerRole; }
            set { customerRole = value; }
        }
        
        [Column]
        public override bool IsDebugObject{
            get{ return isDebugObject; }
            set{ isDebugObject = value; }
        }
        
        #endregion
		
        #region Infrastructure
		
        public override IBaseEntityConfig Config {
            get { return OrderReportItemConfig.Current; }
        }
        #endregion
		#endregion
	}
}
