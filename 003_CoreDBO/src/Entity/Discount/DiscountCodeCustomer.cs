/*
 * Represents one link row in DiscountCodeCustomers that ties a DiscountCode to a Customer,
 * declared as a binding between the two by their key paths. Unlike the category and product links,
 * both of its relations carry DeleteAction as well as SaveAction, and its key is a nullable int.
 * It answers IsPercent by reading through the linked code to that code's DiscountType.
 */
using norteNia.Core.Model;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.Discount
{
    using System;
    using Core.DBO.Service.Discount;
    using Core.DBO.Entity.Discount;

    

    [Table("DiscountCodeCustomers", EntityTitle = "Related Customer for Discount Code")]
    [BindingEntity("DiscountCode", "Customer", "DiscountCode.DiscountCodeID", "Customer.CustomerID")]
    public class DiscountCodeCustomer : DBBusinessObject<DiscountCodeCustomer>, IPercentable
    {
        #region Attributes

        /// <summary>
        /// Nullable, so an unset key reads as null rather than 0, while RequiredValidator is
        /// attached to it as well.
        /// </summary>
        private Nullable<int> discountCodeCustomerID;
        
        
        private DiscountCode discountCode;
        
        
        private Entity.Customers.Customer customer;
        
        
        private bool isDebugObject;

        #endregion
        
        #region Properties

        [PrimaryKey]
        [RequiredValidator]
        [DisplayName("DiscountCodeCustomerID")]
        [Column]
        public Nullable<int> DiscountCodeCustomerID
        {
            set { discountCodeCustomerID = value ; }            
            get { return discountCodeCustomerID; }
        }
        
        [SaveAction]
        [ManyToOneRelation("DiscountCodeID", "DiscountCodeID", "DiscountCodes", "DiscountCodeID")]
        [DeleteAction]
        public DiscountCode DiscountCode
        {
            set 
            {
                discountCode = value ; 
            }
            get { return discountCode; }
        }
        
        [DeleteAction]
        [SaveAction]
        [ManyToOneRelation("CustomerID", "CustomerID", "Customers", "CustomerID")]
        public Entity.Customers.Customer Customer
        {
            set 
            {
                customer = value; 
            }
            get { return customer; }
        }
        
        [Column]
        [DisplayName("IsDebugObject")]
        public override bool IsDebugObject
        {
            set { isDebugObject = value ; }            
            get { return isDebugObject; }
        }
        #endregion

        #region Extended Properties

        /// <summary>
        /// Follows DiscountCode, then its DiscountType, then the type ID, and is true only when
        /// that ID equals 2; both DiscountCode and its DiscountType must be set before this is
        /// read.
        /// </summary>
        public Boolean IsPercent
        {
            get{return DiscountCode.DiscountType.DiscountTypeID.Equals(2);}
        }

        #endregion
        #region Constants

        /// <summary>
        /// PDiscountCodeAmount and PDiscountCodeExpiryDate reach through the DiscountCode relation
        /// into the linked code's Amount and ExpiryDate.
        /// </summary>
        public const String PDiscountCodeCustomerID = "DiscountCodeCustomerID";
        public const String PDiscountCode = "DiscountCode";
        public const String PDiscountCodeExpiryDate = "DiscountCode.ExpiryDate";
        public const String PDiscountCodeAmount = "DiscountCode.Amount";
        public const String PCustomer = "Customer";
        public const String PIsDebugObject = "IsDebugObject";
        public const string PDiscountCodeID="DiscountCode.DiscountCodeID";
        public const string PCustomerID="Customer.CustomerID";
        #endregion
    }
}
