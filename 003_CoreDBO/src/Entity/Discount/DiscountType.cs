/*
 * Maps a row of DiscountTypes: a numeric ID and a required name of at most 255 characters.
 * DiscountCode reads this ID to choose between a fixed and a percentage discount, comparing it
 * with Static.DiscountTypes.Absolute in one place and with 2 in another.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.Discount
{
    using System;
    using Core.DBO.Entity.Discount;

    

    [Table("DiscountTypes", EntityTitle = "Type of Discount")]
    public class DiscountType : DBBusinessObject<DiscountType>
    {
        #region Attributes

        private Nullable<Int32> discountTypeID;
        
        
        private String name;
        
        
        
        private bool isDebugObject;

        #endregion
        
        #region Properties
        
        /// <summary>
        /// IsIdentity = false marks the key as not generated on insert, so the ID must be set by
        /// the caller; its nullable type lets an unset ID read as null.
        /// </summary>
        [Column]
        [DisplayName("Discount Type")]
        [PrimaryKey(IsIdentity = false)]
        [RequiredValidator]
        public Nullable<Int32> DiscountTypeID
        {
            set { discountTypeID = value ; }            
            get { return discountTypeID; }
        }
        
        [DisplayName("Name")]
        [Column]
        [RequiredValidator(OrderNumber = 1)]
        [StringMaxLengthValidator(MaxLength = 255, OrderNumber = 2)]
        public String Name
        {
            set { name = value ; }            
            get { return name; }
        }

        [DisplayName("IsDebugObject")]
        [Column]
        public override bool IsDebugObject
        {
            set { isDebugObject = value ; }            
            get { return isDebugObject; }
        }
        #endregion

        #region Constants

        public const String PDiscountTypeID = "DiscountTypeID";
        public const String PName = "Name";
        public const String PIsDebugObject = "IsDebugObject";

        #endregion
    }
}
