/*
 * Records a pair of products in AlsoBoughtProducts. The first product is kept only as a raw
 * FirstProductID column, and the second as a full Product relation through the SecondProductID
 * column. The constructor gives every new instance an empty Product as SecondProduct, so the
 * relation and the SecondProduct.ProductID path have an object to read from before one is
 * assigned.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.Products
{
    using norteNia.DAL;
    using Core.DBO.Service.Products;
    using System;
    using Core.DBO.Entity.Products;

    

    [Table("AlsoBoughtProducts", EntityTitle = "Also Bought Product")]
    public class AlsoBoughtProduct : DBBusinessObject<AlsoBoughtProduct>
    {
        #region Attributes

        private int alsoBoughtProductID;
        
        
        private Nullable<Int32> firstProductID;
        
        
        private Product secondProduct;
        

        private bool isDebugObject;
        #endregion
        
        #region Properties

        [Column]
        [PrimaryKey]
        [DisplayName("AlsoBoughtProductID")]
        [RequiredValidator]
        public int AlsoBoughtProductID
        {
            set { alsoBoughtProductID = value ; }            
            get { return alsoBoughtProductID; }
        }
        
        /// <summary>
        /// A bare foreign key value with no loaded Product behind it; the nullable type lets it
        /// read as null, though RequiredValidator demands a value.
        /// </summary>
        [DisplayName("Related Product ID")]
        [Column]
        [RequiredValidator]
        public Nullable<Int32> FirstProductID
        {
            set { firstProductID = value ; }            
            get { return firstProductID; }
        }
        
        /// <summary>
        /// Maps the SecondProductID column of this table to ProductID in Products, so the local
        /// column name differs from the name of the target key.
        /// </summary>
        [DisplayName("Related Product")]
        [SaveAction]
        [ManyToOneRelation("SecondProductID", "ProductID", "Products", "ProductID")]
        public Product SecondProduct
        {
            get
            {
                return secondProduct;
            }
            set
            {
                this.secondProduct = value;
            }
        }
        
        [Column]
        [DisplayName("IsDebugObject")]
        public override bool IsDebugObject
        {
            set { isDebugObject = value ; }            
            get { return isDebugObject; }
        }

        #endregion
        #region Default Constructor

        /// <summary>
        /// Replaces the null default with a blank Product, so code that reads
        /// SecondProduct.ProductID on a new instance gets the blank product's ID instead of a null
        /// reference.
        /// </summary>
        public AlsoBoughtProduct()
        {
            SecondProduct = new Product();
        }
        #endregion
        #region Constants

        public const String PAlsoBoughtProductID = "AlsoBoughtProductID";
        public const String PFirstProductID = "FirstProductID";
        public const String PSecondProduct = "SecondProduct.ProductID";
        public const String PIsDebugObject = "IsDebugObject";

        #endregion
    }
}
