/*
 * Represents one link row in DiscountCodeCategories that joins a DiscountCode to a Category, so
 * one code can be tied to many categories and one category to many codes. The BindingEntity
 * attribute names the two sides and the key paths used to match them. Each side is stored through
 * its own foreign key column, and persistence goes through DiscountCodeCategoryService.Instance.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.Discount
{
    using Core.DBO.Service.Discount;
    using System;
    using Core.DBO.Entity.Discount;

    

    [Table("DiscountCodeCategories", EntityTitle = "Related Category for Discount Code")]
    [BindingEntity("DiscountCode", "Category", "DiscountCode.DiscountCodeID", "Category.CategoryID")]
    public class DiscountCodeCategory : DBBusinessObject<DiscountCodeCategory>
    {
        #region Attributes

        private Int32 discountCodeCategoryID;
        
        
        private DiscountCode discountCode;
        
        
        private Entity.Categories.Category category;
        
        
        private bool isDebugObject;

        #endregion
        
        #region Properties

        /// <summary>
        /// The key column is named explicitly as DiscountCodeCategoryID; it identifies the link row
        /// itself, not either of the joined records.
        /// </summary>
        [PrimaryKey]
        [RequiredValidator]
        [Column(Column = "DiscountCodeCategoryID")]
        [DisplayName("DiscountCodeCategoryID")]
        public Int32 DiscountCodeCategoryID
        {
            set { discountCodeCategoryID = value ; }            
            get { return discountCodeCategoryID; }
        }
        
        /// <summary>
        /// Mapped through the DiscountCodeID column to DiscountCodes; Category carries the same
        /// SaveAction mark, so both ends of the link have it.
        /// </summary>
        [SaveAction]
        [ManyToOneRelation("DiscountCodeID", "DiscountCodeID", "DiscountCodes", "DiscountCodeID")]
        public DiscountCode DiscountCode
        {
            set 
            {
                discountCode = value ; 
            }
            get { return discountCode; }
        }
        
        [SaveAction]
        [ManyToOneRelation("CategoryID", "CategoryID", "Categories", "CategoryID")]
        public Entity.Categories.Category Category
        {
            set 
            {
                category = value; 
            }
            get { return category; }
        }
        
        [Column]
        [DisplayName("IsDebugObject")]
        public override bool IsDebugObject
        {
            set { isDebugObject = value ; }            
            get { return isDebugObject; }
        }
        #endregion
        
        #region Overrides

        public override Factory<DiscountCodeCategory> Factory
        {
            get
            {
                return DiscountCodeCategoryService.Instance;
            }
        }


        #endregion
        
        #region Constants

        /// <summary>
        /// The dotted constants DiscountCode.DiscountCodeID and Category.CategoryID are the same
        /// paths the BindingEntity attribute uses to match the two sides; the DiscountCode.Code and
        /// DiscountCode.ExpiryDate paths reach into the joined code.
        /// </summary>
        public const String PDiscountCodeCategoryID = "DiscountCodeCategoryID";
        public const String PDiscountCode = "DiscountCode";
        public const String PDiscountCodeID = "DiscountCode.DiscountCodeID";
        public const String PDiscountCodeCode = "DiscountCode.Code";
        public const String PDiscountCodeExpiryDate = "DiscountCode.ExpiryDate";
        public const String PCategoryID = "Category.CategoryID";
        public const String PCategory = "Category";
        public const String PIsDebugObject = "IsDebugObject";

        #endregion
    }
}
