/*
 * Maps a row of DiscountCodes to an object: code text, optional expiry, a once-only flag, an
 * amount, a site and a required DiscountType relation. It also turns the amount into a money
 * discount for a given price. The discount type decides the arithmetic. When its ID matches
 * Static.DiscountTypes.Absolute the amount is a fixed sum; otherwise it is treated as a
 * percentage, including when no type is set. Loading and saving go through
 * DiscountCodeService.Instance via Factory, and settings come from DiscountCodeConfig. Condition
 * limits matching to rows whose SiteID equals the running application's SiteID.
 */
using norteNia.Core.Model;
using norteNia.Core.Validation.Regex;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries.Orders;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.Discount
{
    using System;
    using norteNia.BLL.Web;
    using Core.DBO.Service.Discount;
    using Core.DBO.Entity.Discount;

    using Core.DBO.Config.Discount;
    using norteNia.Core.Config.Constants;


    [Table("DiscountCodes", EntityTitle = "Discount Code")]
    public class DiscountCode : DBBusinessObject<DiscountCode>, IPercentable, IDefaultFilter
    {
        #region Attributes

        private Int32 discountCodeID;
        
        
        private String code;
        
        
        private Nullable<DateTime> expiryDate;
        
        
        private Boolean single;
        
        
        private Decimal amount;
        
        
        private Nullable<Int32> siteID;
        
        
        private DiscountType discountType;
        

        private Boolean isDebugObject;

        #endregion
        
        #region Properties

        [Column]
        [PrimaryKey]
        [RequiredValidator]
        [DisplayName("DiscountCodeID")]
        public Int32 DiscountCodeID
        {
            set { discountCodeID = value ; }            
            get { return discountCodeID; }
        }
        
        /// <summary>
        /// Code must be present, be no longer than 50 characters and not already be used by another
        /// row; the three checks are numbered by their OrderNumber values.
        /// </summary>
        [Column]
        [DisplayName("Code")]
        [RequiredValidator(OrderNumber = 1)]
        [UniqueValidator(OrderNumber = 3)]
        [StringMaxLengthValidator(MaxLength = 50, OrderNumber = 2)]
        public String Code
        {
            set { code = value ; }            
            get { return code; }
        }
        
        [Column]
        [DisplayName("Expiry Date")]
        public Nullable<DateTime> ExpiryDate
        {
            set { expiryDate = value ; }            
            get { return expiryDate; }
        }

        /// <summary>
        /// Stored through the DiscountTypeID foreign key to DiscountTypes rather than as a plain
        /// column; GetDiscountAmount and IsPercent both read its DiscountTypeID.
        /// </summary>
        [ManyToOneRelation("DiscountTypeID", "DiscountTypeID", "DiscountTypes", "DiscountTypeID")]
        [DisplayName("Discount Type")]
        [RequiredValidator]
        public DiscountType DiscountType
        {
            get { return discountType; }
            set 
            { 
                 discountType = value;
            }
        }
        
        [Column]
        [DisplayName("Can only be used once")]
        public Boolean Single
        {
            set { single = value ; }            
            get { return single; }
        }
        
        [Column]
        [DisplayName("IsDebugObject")]
        public override bool IsDebugObject
        {
          set { isDebugObject = value; }            
          get { return isDebugObject; }
        }

        /// <summary>
        /// Holds either a fixed sum or a percentage, depending on DiscountType, so a value of 15
        /// means 15 currency units or 15 percent.
        /// </summary>
        [Column]
        [DisplayName("Price")]
        [RequiredValidator]
        [RegularExpressionValidator(RegexKey = RegexTemplates.Decimal)]
        public Decimal Amount
        {
            set { amount = value ; }            
            get { return amount; }
        }
        
        [Column]
        public Nullable<Int32> SiteID
        {
            set { siteID = value ; }            
            get { return siteID; }
        }
        #endregion
        
        #region Extended Properties

        /// <summary>
        /// Exposes the raw amount; the composite attribute ties it to both Amount and
        /// DiscountType.DiscountTypeID, the two values needed to tell what the number means.
        /// </summary>
        [CompositeProperty(new System.String[] {
        "Amount",
        "DiscountType.DiscountTypeID"})]
        public Decimal PercentableAmount
        {
            get { return this.amount; }
        }

        /// <summary>
        /// True only when a DiscountType is set and its DiscountTypeID equals 2; a missing type or
        /// a null ID gives false, since Equals on an empty Nullable returns false for a non-null
        /// argument.
        /// </summary>
        public bool IsPercent 
        {
            get
            {
                if (DiscountType != null)
                    return DiscountType.DiscountTypeID.Equals(2);
                else
                    return false;
            }
        }
        
        /// <summary>
        /// Built anew on each read, so it compares SiteID with the SiteID of the application
        /// instance that is current at that moment.
        /// </summary>
        public ICriterion Condition
        {
            get { return Expression.Equal(PSiteID, ApplicationInstance.Instance.SiteID); }
        }

        /// <summary>
        /// With no DiscountType, or a null type ID, the lifted == comparison is false and the
        /// percentage branch runs. Example: price 200 and amount 15 give 15 for an absolute type,
        /// and 200 / 100 * 15 = 30 otherwise.
        /// </summary>
        public decimal GetDiscountAmount(decimal price)
        {
            if (DiscountType!=null && DiscountType.DiscountTypeID == (int)Static.DiscountTypes.Absolute)
            {//fixed value amount
                return amount;
            }
            else
            {//percent, default
                return (price / 100) * amount;
            }
        }

        /// <summary>
        /// Same rule as the single-item overload, scaled by quantity: price 200, quantity 3 and
        /// amount 15 give 15 * 3 = 45 for an absolute type, and 200 * 3 / 100 * 15 = 90 otherwise.
        /// </summary>
        public decimal GetDiscountAmount(decimal price,int quantity)
        {
            if (DiscountType!=null && DiscountType.DiscountTypeID == (int)Static.DiscountTypes.Absolute)
            {//fixed value amount
                return (amount * quantity) ;
            }
            else
            {//percent, default
                return (price*quantity / 100) * amount;
            }
        }

        
        #endregion

        #region Overrides

        public override String ToString() 
        { 
            return Code; 
        }

        public override Factory<DiscountCode> Factory
        {
            get
            {
                return DiscountCodeService.Instance;
            }
        }

        public override IBaseEntityConfig Config {
            get
            {
                return Config<DiscountCodeConfig>.Current;
            }
        }

        #endregion
        
        #region Constants

        /// <summary>
        /// Property path strings that match the mapped properties; dotted forms such as
        /// DiscountType.DiscountTypeID reach through a relation, and PSiteID is the path Condition
        /// filters on.
        /// </summary>
        public const String PDiscountCodeID = "DiscountCodeID";
        public const String PCode = "Code";
        public const String PExpiryDate = "ExpiryDate";
        public const String PDiscountTypeID = "DiscountType.DiscountTypeID";
        public const String PSingle = "Single";
        public const String PIsDebugObject = "IsDebugObject";
        public const String PAmount = "Amount";
        public const String PDiscountTypeName = "DiscountType.Name";
        public const String PPercentableAmount = "PercentableAmount";
        public const String PDiscountType = "DiscountType";
        public const String PSiteID = "SiteID";

        #endregion
    }
}
