/*
 * Records one issued gift voucher: its code, remaining balance, and links to the GiftVoucher it
 * came from and the Customer who holds it. Title is derived through the voucher's Product.
 */
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;

using Core.DBO.Entity.Customers;

using norteNia.Validation.Attributes;

using norteNia.DAL.Enums;
using Core.DBO.Entity.Products;

namespace Core.DBO.Entity.GiftVouchers
{
    [Table("GiftVoucherInstances", EntityTitle = "Gift Voucher Instance")]
    public class GiftVoucherInstance : DBBusinessObject<GiftVoucherInstance>
    {
        #region Constants

        public const string PGiftVoucherInstanceID = "GiftVoucherInstanceID";
        public const string PCode = "Code";
        public const string PBalance = "Balance";
        /// <summary>
        /// Path through Voucher and its Product, the same path that Title declares.
        /// </summary>
        public const string PTitle = "Voucher.Product.Title";
        #endregion

        #region Fields

        private int? giftVoucherInstanceID;
        private GiftVoucher voucher;
        private Customer customer;
        private string code;
        private decimal balance;
        private bool isDebugObject;

        #endregion

        #region Public Properties

        [PrimaryKey, Column]
        public int? GiftVoucherInstanceID
        {
            get { return this.giftVoucherInstanceID; }
            set { this.giftVoucherInstanceID = value; }
        }

        /// <summary>
        /// The only relation in these entities with ParseInnerProperties set to true; both cascades
        /// are None, so saving or deleting an instance declares no effect on the GiftVoucher.
        /// </summary>
        [ManyToOneRelation("GiftVoucherID", "GiftVoucherID", "GiftVouchers", "GiftVoucherID", ParseInnerProperties=true)]
        [DeleteAction(CascadeTypes.None)]
        [SaveAction(CascadeTypes.None)]
        public GiftVoucher Voucher
        {
            get { return this.voucher; }
            set { this.voucher = value; }
        }

        /// <summary>
        /// Customer link with no cascade in either direction.
        /// </summary>
        [ManyToOneRelation("CustomerID", "CustomerID", "Customers", "CustomerID", ParseInnerProperties=false)]
        [SaveAction(CascadeTypes.None)]
        [DeleteAction(CascadeTypes.None)]
        public Customer Customer
        {
            get { return this.customer; }
            set { this.customer = value; }
        }

        [Column]
        [StringMaxLengthValidator(MaxLength=255)]
        [DisplayName("Code")]
        public string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }

        /// <summary>
        /// Plain decimal with no range check here, so this class does not reject a negative value.
        /// </summary>
        [Column]
        [DisplayName("Balance")]
        public decimal Balance
        {
            get { return this.balance; }
            set { this.balance = value; }
        }


        [Column]
        public override bool IsDebugObject
        {
            get { return this.isDebugObject; }
            set { this.isDebugObject = value; }
        }

        /// <summary>
        /// Requires Voucher to be set, because it is read directly; when that voucher has no
        /// Product, GiftVoucher.Title gives an empty string.
        /// </summary>
        [CompositeProperty(new string[] { "Voucher.Product.Title" })]
        public string Title
        {
            get
            {
                return this.Voucher.Title;
            }
        }

        #endregion
    }
}
