/*
 * Represents one link row in DiscountCodeProducts that ties a DiscountCode to a Product, declared
 * as a binding between the two by the key paths DiscountCode.DiscountCodeID and Product.ProductID.
 * Each side is stored through its own foreign key column and marked with SaveAction. Unlike the
 * customer link, it has no DeleteAction marks, and unlike the category link it has no Factory
 * override.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.Discount
{
    using Core.DBO.Entity.Discount;
    using Core.DBO.Service.Discount;
    using System;

    

    [Table("DiscountCodeProducts", EntityTitle = "Related Product for Discount Code")]
    [BindingEntity("DiscountCode", "Product", "DiscountCode.DiscountCodeID", "Product.ProductID")]
    public class DiscountCodeProduct : DBBusinessObject<DiscountCodeProduct>
    {
        #region Attributes

        private int discountCodeProductID;
        
        
        private DiscountCode discountCode;
        
        
        private Entity.Products.Product product;
        
        
        private bool isDebugObject;

        #endregion
        
        #region Properties

        /// <summary>
        /// Identifies the link row itself; as a plain int it reads 0 until a key is assigned.
        /// </summary>
        [Column]
        [RequiredValidator]
        [DisplayName("DiscountCodeProductID")]
        [PrimaryKey]
        public int DiscountCodeProductID
        {
            set { discountCodeProductID = value ; }            
            get { return discountCodeProductID; }
        }
        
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
        
        /// <summary>
        /// Mapped through the ProductID column to Products.ProductID, which matches the
        /// Product.ProductID path in the binding.
        /// </summary>
        [SaveAction]
        [ManyToOneRelation("ProductID", "ProductID", "Products", "ProductID")]
        public Entity.Products.Product Product
        {
            set 
            {
                product = value; 
            }
            get { return product; }
        }
        
        [Column]
        [DisplayName("IsDebugObject")]
        public override bool IsDebugObject
        {
            set { isDebugObject = value ; }            
            get { return isDebugObject; }
        }
        #endregion
        
        #region Constants

        /// <summary>
        /// Path strings for the row and its joined records; PDiscountCodeExpiryDate reaches through
        /// the DiscountCode relation to the code's expiry.
        /// </summary>
        public const String PDiscountCodeProductID = "DiscountCodeProductID";
        public const String PDiscountCode = "DiscountCode";
        public const String PDiscountCodeID = "DiscountCode.DiscountCodeID";
        public const String PDiscountCodeExpiryDate = "DiscountCode.ExpiryDate";
        public const String PProductID = "Product.ProductID";
        public const String PProduct = "Product";
        public const String PIsDebugObject = "IsDebugObject";

        #endregion
    }
}
