/*
 * Maps a PaymentOrders row to an order that the payment layer reads through IOrder and that the
 * data layer filters by site through IDefaultFilter. Its state is a set of money columns and
 * nullable links to status, customer, payment type, delivery charge, address and currency, plus a
 * lazily loaded list of PaymentOrderItem rows. RecalculateGrandTotal rebuilds Total from that list
 * and then derives GrandTotal, so VAT, delivery price, discount and gift vouchers must be set
 * before it runs. The status flags read and write the PaymentOrderStatus reference using shared
 * instances from PaymentOrderStatusCollection.
 */
using System;
using System.Collections.Generic;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;
using norteNia.DAL.Enums;
using norteNia.DAL.Attributes.Schema;
using Core.DBO.Entity.Customers;
using norteNia.Core.Validation.Regex;
using Core.DBO.Service.Orders;
using norteNia.Core.Extension;
using norteNia.BLL.Payment;
using norteNia.Core.Currency;
using Core.DBO.Entity.Currencies;
using Core.DBO.Entity.Delivery;
using Core.DBO.Service.Regions;
using Core.DBO.Entity.Regions;
using Core.DBO.Static;
using norteNia.Core.Utilities;
using norteNia.BLL.Web;
using norteNia.Core.Commands;
using DAL = norteNia.DAL;

namespace Core.DBO.Entity.Orders
{
    [DAL.Attributes.Schema.Table("PaymentOrders", EntityTitle = "Order")]
    public class PaymentOrder : DBBusinessObject<PaymentOrder>, norteNia.BLL.Payment.IOrder, norteNia.DAL.BusinessObjects.IDefaultFilter
    {
        #region constants

        /// <summary>
        /// Property-path names used to build query expressions. Dotted paths such as
        /// CustomerProfile.Town.Name reach through relations into the related entity's columns.
        /// </summary>
        public const string PPaymentOrderID = "PaymentOrderID";
        public const string PEmail = "Email";
        public const string PPaymentOrderStatusID = "PaymentOrderStatus.PaymentOrderStatusID";
        public const string PTotal = "Total";
        public const string PDiscount = "Discount";
        public const string PGiftVouchersAmount = "GiftVouchersAmount";
        public const string PDeliveryChargesPrice = "DeliveryChargesPrice";
        public const string PVAT = "VAT";
        public const string PPostedDate = "PostedDate";
        public const string PGrandTotal = "GrandTotal";
        public const string PIsDebugObject = "IsDebugObject";
        public const string PCustomerProfileID = "CustomerProfile.CustomerProfileID";
        public const string PPaymentType = "PaymentType";
        public const string PPaymentTypeID = "PaymentType.PaymentTypeID";
        public const string PDeliveryChargeID = "DeliveryCharge.DeliveryChargeID";
        public const string PTransactionID = "TransactionID";
        /// <summary>
        /// Built from PPaymentOrderStatus so the two paths stay in step. A const may refer to
        /// another const declared after it.
        /// </summary>
        public const string PPaymentOrderStatusName = PPaymentOrderStatus + ".Name";
        public const string PPaymentOrderStatus = "PaymentOrderStatus";
        public const string PPaymentTypeName = PPaymentType + ".Name";
        public const string PCustomerProfileFirstName = "CustomerProfile.FirstName";
        public const string PCustomerProfileLastName = "CustomerProfile.LastName";
        public const string PCustomerProfileAddress = "CustomerProfile.Address";
        public const string PCustomerProfileAddress2 = "CustomerProfile.Address2";
        public const string PCustomerProfileTownName = "CustomerProfile.Town.Name";
        public const string PCustomerProfilePostcode = "CustomerProfile.Postcode";
        public const string PCustomerProfilePhone = "CustomerProfile.Phone";
        public const string PCustomerProfileMobile = "CustomerProfile.Mobile";
        public const string PCustomerProfileFax = "CustomerProfile.Fax";
        public const string PDeliveryCharge = "DeliveryCharge";
        public const string PSiteID = "SiteID";

        #endregion

        private int? paymentOrderID;
        private string transactionID;
        private string email;
        private PaymentType paymentType;
        private PaymentOrderStatus paymentOrderStatus;
        private decimal? discount;
        private decimal? deliveryChargesPrice;
        private decimal total;
        private decimal? vat;
        private decimal giftVouchersAmount;
        private decimal grandTotal;
        private CustomerProfile customerProfile;
        private DeliveryCharge deliveryCharge;
        private Address deliveryAddress;
        private DateTime? postedDate;
        private bool isDebugObject;
        private int? siteID;
        /// <summary>
        /// Interface-typed. The concrete type used when loading is named on the Currency property's
        /// InstantinateType attribute.
        /// </summary>
        private ICurrencyInfo currency;

        [DAL.Attributes.Schema.PrimaryKey][DAL.Attributes.Schema.Column][DisplayName("Order ID")]
        public int? PaymentOrderID
        {
            get { return this.paymentOrderID; }
            set { this.paymentOrderID = value; }
        }

        [DAL.Attributes.Schema.Column][DisplayName("Transaction ID")]
        public string TransactionID
        {
            get { return this.transactionID; }
            set { this.transactionID = value; }
        }

        [DisplayName("Email")]
        [DAL.Attributes.Schema.Column]
        [RegularExpressionValidator(RegexKey = RegexTemplates.EmailAddress)]
        public string Email
        {
            get { return this.email; }
            set { this.email = value; }
        }

        /// <summary>
        /// Required. Each of the IsPending, IsDispatched, IsCanceled and IsConfirmed setters
        /// assigns this property.
        /// </summary>
        [RequiredValidator]
        [ManyToOneRelation("PaymentOrderStatusID", "PaymentOrderStatusID", "PaymentOrderStatuses", "PaymentOrderStatusID")]
        [SaveAction(CascadeTypes.None)]
        [DisplayName("Status")]
        public PaymentOrderStatus PaymentOrderStatus
        {
            get { return this.paymentOrderStatus; }
            set { this.paymentOrderStatus = value; }
        }

        /// <summary>
        /// RecalculateGrandTotal overwrites this with the sum of each item's Price times Quantity,
        /// discarding any value set here.
        /// </summary>
        [DAL.Attributes.Schema.Column][RequiredValidator][DisplayName("Total")]
        [RegularExpressionValidator(RegexKey = RegexTemplates.Price)]
        public decimal Total
        {
            get { return this.total; }
            set { this.total = value; }
        }

        [DAL.Attributes.Schema.Column][DisplayName("Discount")]
        [RegularExpressionValidator(RegexKey = RegexTemplates.Price)]
        public decimal? Discount
        {
            get { return this.discount; }
            set { this.discount = value; }
        }

        [DAL.Attributes.Schema.Column][DisplayName("Delivery Charges")]
        [RegularExpressionValidator(RegexKey = RegexTemplates.Price)]
        public decimal? DeliveryChargesPrice
        {
            get { return this.deliveryChargesPrice; }
            set { this.deliveryChargesPrice = value; }
        }

        [DAL.Attributes.Schema.Column][DisplayName("VAT")]
        [RegularExpressionValidator(RegexKey = RegexTemplates.Price)]
        public decimal? VAT
        {
            get { return this.vat; }
            set { this.vat = value; }
        }

        [DisplayName("Posted Date")]
        [DAL.Attributes.Schema.Column]
        public DateTime? PostedDate
        {
            get { return this.postedDate; }
            set { this.postedDate = value; }
        }

        /// <summary>
        /// Not nullable, unlike Discount and VAT, so RecalculateGrandTotal subtracts it directly
        /// without a null check.
        /// </summary>
        [DAL.Attributes.Schema.Column][RegularExpressionValidator(RegexKey = RegexTemplates.Price)][DisplayName("Gift Vouchers Amount")]
        public decimal GiftVouchersAmount
        {
            get { return this.giftVouchersAmount; }
            set { this.giftVouchersAmount = value; }
        }

        /// <summary>
        /// Derived by RecalculateGrandTotal and never below zero straight after that call.
        /// </summary>
        [DAL.Attributes.Schema.Column][RegularExpressionValidator(RegexKey = RegexTemplates.Price)][RequiredValidator][DisplayName("Grand Total")]
        public decimal GrandTotal
        {
            get { return this.grandTotal; }
            set { this.grandTotal = value; }
        }

        [DAL.Attributes.Schema.Column][DisplayName("IsDebugObject")]
        public override bool IsDebugObject
        {
            get { return this.isDebugObject; }
            set { this.isDebugObject = value; }
        }

        [DisplayName("Customer")]
        [DAL.Attributes.Schema.SaveAction(CascadeTypes.None)]
        [DAL.Attributes.Schema.DeleteAction(CascadeTypes.None)]
        [ManyToOneRelation("CustomerProfileID", "CustomerProfileID", "CustomerProfiles", "CustomerProfileID")]
        [RequiredValidator]
        public CustomerProfile CustomerProfile
        {
            get { return this.customerProfile; }
            set { this.customerProfile = value; }
        }

        [ManyToOneRelation("PaymentTypeID", "PaymentTypeID", "PaymentTypes", "PaymentTypeID")]
        [DeleteAction(CascadeTypes.None)]
        [SaveAction(CascadeTypes.None)]
        public PaymentType PaymentType
        {
            get { return this.paymentType; }
            set { this.paymentType = value; }
        }

        [ManyToOneRelation("DeliveryChargeID", "DeliveryChargeID", "DeliveryCharges", "DeliveryChargeID")]
        [DeleteAction(CascadeTypes.None)]
        [SaveAction(CascadeTypes.None)]        
        [DisplayName("Delivery Charge")]
        [AllowNulls]
        public DeliveryCharge DeliveryCharge
        {
            get { return this.deliveryCharge; }
            set {
                this.deliveryCharge = value;
                // Copies the charge's price so the totals pick it up. Assigning null, or a charge
                // whose Price is null, leaves the previous DeliveryChargesPrice unchanged.
                if (value != null && value.Price != null)
                {
                    this.DeliveryChargesPrice = value.Price;
                }
            }
        }

        [ManyToOneRelation("AddressID","AddressID", "Addresses", "AddressID",ParseInnerProperties= false)]
        public Address DeliveryAddress
        {
            get { return this.deliveryAddress; }
            set { this.deliveryAddress = value; }
        }

        [DAL.Attributes.Schema.Column()]
        public int? SiteID
        {
            get { return this.siteID; }
            set { this.siteID = value; }
        }

        #region properties

        public override DAL.BusinessObjects.Factory<PaymentOrder> Factory
        {
            // The order's factory is the PaymentOrderService singleton, not a factory created for
            // each instance.
            get { return PaymentOrderService.Instance; }
        }

        #endregion

        #region IOrder Members

        /// <summary>
        /// Gets/sets the order items collection.
        /// </summary>
        /// <value>The collection of order items.</value>
        public List<PaymentOrderItem> OrderItems
        {
            get
            {
                // On the first read, EnsureOrderItems queries the items by this order's ID. If
                // that query yields null, an empty list is cached so callers never receive null.
                // Assigning null through the setter makes the next read query again.
                if (this.orderItems == null)
                {
                    EnsureOrderItems();

                    if (this.orderItems == null)
                    {
                        this.orderItems = new List<PaymentOrderItem>();
                    }
                }
                return this.orderItems;
            }
            set { this.orderItems = value; }
        }

        /// <summary>
        /// The alias OrderCurrency names the joined Currencies table. AllowNulls lets an order have
        /// no currency.
        /// </summary>
        [ManyToOneRelation("CurrencyID", "CurrencyID", "Currencies", "CurrencyID", MainTableAlias = "OrderCurrency")]
        [InstantinateType(typeof(Currency))]
        [DisplayName("Currency")]
        [AllowNulls]
        public norteNia.Core.Currency.ICurrencyInfo Currency
        {
            get { return this.currency; }
            set { this.currency = value; }
        }

        #region calculated properties

        public string FormatedOrderID
        {
            // Recomputed on every read from the current PaymentOrderID. For example, ID 42 gives
            // 00000042.
            get { return GetFormatedOrderID(this.PaymentOrderID); }
        }

        public ICriterion Condition
        {
            get {
                // Supplies the IDefaultFilter criterion, matching rows whose SiteID equals
                // ApplicationInstance.Instance.SiteID. It is read afresh on each access, so it
                // follows the site of the current application instance.
                return DAL.Queries.Expressions.Expression.Equal(PSiteID, ApplicationInstance.Instance.SiteID); }
        }

        public bool IsByInvoice
        {
            // IsByInvoice and IsByFrontEnd are both false when PaymentType is null. Otherwise
            // exactly one of them is true.
            get { return this.PaymentType != null && this.PaymentType.PaymentTypeID == (int)PaymentTypes.Invoice; }
        }

        public bool IsByFrontEnd
        {
            get { return this.PaymentType != null && this.PaymentType.PaymentTypeID != (int)PaymentTypes.Invoice; }
        }

        public bool IsCompleted
        {
            get
            {
                // Dispatched and Canceled both count as completed. A null status counts as not
                // completed.
                return this.PaymentOrderStatus != null && 
                    (this.PaymentOrderStatus.PaymentOrderStatusID == (int)Core.DBO.Static.PaymentOrderStatuses.Dispatched || this.PaymentOrderStatus.PaymentOrderStatusID == (int)Core.DBO.Static.PaymentOrderStatuses.Canceled);
            }
        }
        #endregion       

        #region methods

        public static string GetFormatedOrderID(int? paymentOrderID)
        {
            // D8 pads to at least eight digits: 42 becomes 00000042, while a nine-digit ID prints
            // in full. A null ID formats as an empty string.
            return string.Format("{0:D8}",paymentOrderID);
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
        /// </returns>
        public override string ToString()
        {
            // For example, ID 42 gives Order 00000042.
            return string.Format("Order {0}", GetFormatedOrderID(PaymentOrderID));
        }

        #endregion

        #region init

        #region status

        /// <value><c>true</c> if this instance is pending; otherwise, <c>false</c>.</value>
        public bool IsPending
        {
            get { return this.PaymentOrderStatus != null && this.PaymentOrderStatus.PaymentOrderStatusID == (int)Core.DBO.Static.PaymentOrderStatuses.Pending; }
            // Setting this to false stores Canceled, not NotConfirmed. Status objects are looked
            // up in PaymentOrderStatusCollection by the PaymentOrderStatuses value cast to int.
            set { if (value) { this.PaymentOrderStatus = PaymentOrderStatusCollection.Instance[(int)Core.DBO.Static.PaymentOrderStatuses.Pending]; } else { this.PaymentOrderStatus = PaymentOrderStatusCollection.Instance[(int)Core.DBO.Static.PaymentOrderStatuses.Canceled]; } }
        }

        /// <value><c>true</c> if this instance is dispatched; otherwise, <c>false</c>.</value>
        public bool IsDispatched
        {
            get { return this.PaymentOrderStatus != null && this.PaymentOrderStatus.PaymentOrderStatusID == (int)Core.DBO.Static.PaymentOrderStatuses.Dispatched; }
            // Setting this to false moves the order back to Pending, whatever its status was
            // before.
            set { if (value) { this.PaymentOrderStatus = PaymentOrderStatusCollection.Instance[(int)Core.DBO.Static.PaymentOrderStatuses.Dispatched]; } else { this.PaymentOrderStatus = PaymentOrderStatusCollection.Instance[(int)Core.DBO.Static.PaymentOrderStatuses.Pending]; } }
        }

        /// <value><c>true</c> if this instance is canceled; otherwise, <c>false</c>.</value>
        public bool IsCanceled
        {
            get { return this.PaymentOrderStatus != null && this.PaymentOrderStatus.PaymentOrderStatusID == (int)Core.DBO.Static.PaymentOrderStatuses.Canceled; }
            // Setting this to false also stores Pending, so it does not restore any earlier
            // status.
            set { if (value) { this.PaymentOrderStatus = PaymentOrderStatusCollection.Instance[(int)Core.DBO.Static.PaymentOrderStatuses.Canceled]; } else { this.PaymentOrderStatus = PaymentOrderStatusCollection.Instance[(int)Core.DBO.Static.PaymentOrderStatuses.Pending]; } }
        }

        /// <summary>
        /// True when the status is anything other than NotConfirmed, including Pending. Setting true
        /// stores Pending and setting false stores NotConfirmed.
        /// </summary>
        public bool IsConfirmed
        {
            // A null status reads as not confirmed.
            get { return this.PaymentOrderStatus != null && this.PaymentOrderStatus.PaymentOrderStatusID != (int)Core.DBO.Static.PaymentOrderStatuses.NotConfirmed; }
            set { if (value) { this.PaymentOrderStatus = PaymentOrderStatusCollection.Instance[(int)Core.DBO.Static.PaymentOrderStatuses.Pending]; } else { this.PaymentOrderStatus = PaymentOrderStatusCollection.Instance[(int)Core.DBO.Static.PaymentOrderStatuses.NotConfirmed]; } }
        }
        #endregion

        #endregion

        #endregion

        #region IOrder Members

        decimal IOrder.DeliveryAmount
        {
            // A null delivery price, discount or VAT is reported to the payment layer as zero.
            get { return this.DeliveryChargesPrice ?? 0; }
        }

        decimal IOrder.DiscountAmount
        {
            get { return this.Discount ?? 0; }
        }

        public IDelivery Delivery
        {
            // Exposes DeliveryCharge as IDelivery. The result is null when no charge is set.
            get { return this.DeliveryCharge; }
        }

        string IOrder.OrderID
        {
            // Unpadded, unlike FormatedOrderID: ID 42 gives 42, and an unsaved order with no ID
            // gives an empty string.
            get { return PaymentOrderID.HasValue ? PaymentOrderID.ToString() : String.Empty; }
        }

        DateTime IOrder.PostedDate
        {
            // An order with no PostedDate reports the current time from DateTimeUtility on each
            // read, so the value changes between calls.
            get { return PostedDate ?? DateTimeUtility.Now; }
        }

        decimal IOrder.Total
        {
           get { return this.Total; }
        }

        decimal IOrder.VAT
        {
            get { return VAT ?? 0; }
        }

        decimal IOrder.GrandTotal
        {
            get { return this.GrandTotal; }
        }

        string IOrder.Email
        {
            get
            {
                return Email;                
            }
        }

        ICustomer IOrder.Customer
        {
            get
            {
                return this.CustomerProfile;
            }
        }

        IEnumerable<IOrderItem> IOrder.Items
        {
            get
            {
                // Builds a new IOrderItem list on every read. It triggers the lazy load of
                // OrderItems if the list is not loaded yet.
                return OrderItems.ConvertAll<IOrderItem>(x => x);
            }
        }

        #endregion

        #region List

        private List<PaymentOrderItem> orderItems;

        /// <summary>
        /// Ensures the order items.
        /// </summary>
        public void EnsureOrderItems()
        {
            // Always queries and replaces the cached list, including items added in memory but not
            // saved. OrderItems calls this only when its list is null.
            this.orderItems = DAL.BusinessObjects.Factory<PaymentOrderItem>.Current.GetItems(Expression.Equal(PaymentOrderItem.PPaymentOrderID, this.PaymentOrderID));
        }

        #endregion

        #region statics
        /// <summary>
        /// Same result as value ?? 0. RecalculateGrandTotal uses it for the nullable amounts.
        /// </summary>
        private static decimal CheckForNull(decimal? value)
        {
            decimal result = 0;
            if (value != null)
            {
                result = value.Value;
            }

            return result;
        }

        /// <summary>
        /// Recalculates the grand total.
        /// </summary>
        public void RecalculateGrandTotal()
        {
            // Items come from OrderItems, which may load from the database on first use. Example:
            // items of 2 × 10.00 and 1 × 5.00 give a Total of 25.00.
            this.Total = 0;

            foreach (PaymentOrderItem i in OrderItems)
            {
                Total += i.Price * i.Quantity;
            }

            // Continuing the example: VAT 5, delivery 3, discount 2 and gift vouchers 40 give 25 +
            // 5 + 3 − 2 − 40 = −9, which the next check raises to 0.
            GrandTotal = Total + CheckForNull(VAT) + CheckForNull(DeliveryChargesPrice) - CheckForNull(Discount) - GiftVouchersAmount;

            // Clamps the result so that vouchers or discounts larger than the charges never leave
            // a negative amount due.
            if (GrandTotal < 0)
            {
                GrandTotal = 0;
            }
        }
        #endregion

        #region Config
        /// <summary>
        /// Gets the config for the class
        /// </summary>
        /// <value></value>
        /// <returns>Configuration for the class</returns>
        public override DAL.BusinessObjects.IBaseEntityConfig Config
        {
            // Returns the shared PaymentOrderConfig.Current instance.
            get { return Core.DBO.Config.Orders.PaymentOrderConfig.Current; }
        }
        #endregion
    }
}
