/*
 * Link row that places a product kit in a category, with OrderNumber stored alongside.
 * BindingEntity names Kit and Category as the two ends and gives the key paths used to match them.
 * Neither relation cascades on save, so the kit and the category must already exist when a link
 * row is saved.
 */
using Core.DBO.Config.ProductKits;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Customers;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using Core.DBO.Entity.Products;

namespace Core.DBO.Entity.ProductKits
{
    [Table("ProductKitCategories", EntityTitle = "Product Kit Category")]
    [BindingEntity("Kit", "Category", "Kit.ProductKitID", "Category.CategoryID")]
    public class ProductKitCategory : DBBusinessObject<ProductKitCategory>
    {
        #region [ Constants ]
        public const string PProductKitCategoryID = "ProductKitCategoryID";
        public const string PProductKit = "Kit";
        public const string PCategory = "Category";

        public const string PProductKitID = "Kit.ProductKitID";
        public const string PCategoryID = "Category.CategoryID";
		public const string POrderNumber = "OrderNumber";
        #endregion
         
        #region [ Storage ]
        /// <summary>
        /// A non-nullable key, so an unsaved row reads 0 rather than null, unlike the nullable keys
        /// on the kit entities.
        /// </summary>
        private int productKitCategoryID;
        private ProductKit kit;
        private Category category;
        /// <summary>
        /// Initialized to 0, so a new link carries order number 0 until it is set; it is null only
        /// when assigned or loaded that way.
        /// </summary>
        private int? orderNumber = 0;

    	private bool isDebugObject;
        #endregion

        #region [ Properties ]
		[PrimaryKey]
		[Column]
        public int ProductKitCategoryID
        {
            get { return productKitCategoryID; }
            set { productKitCategoryID = value; }
        }

        /// <summary>
        /// Saving the link never saves the kit it points to.
        /// </summary>
        [ManyToOneRelation("ProductKitID", "ProductKitID", "ProductKits", "ProductKitID", ParseInnerProperties = false)]
        [SaveAction(CascadeTypes.None)]
        public ProductKit Kit
        {
            get { return kit; }
            set { kit = value; } 
        }

        [ManyToOneRelation("CategoryID", "CategoryID", "Categories", "CategoryID", MainTableAlias = "FK_ProductKitCategory_Category",  ParseInnerProperties = false)]
        [SaveAction(CascadeTypes.None)]
        public Category Category
        {
            get { return category; }
            set { category = value; }
        }

    	[Column]
    	public int? OrderNumber
    	{
    		get { return orderNumber; }
    		set { orderNumber = value; }
    	}

        [Column]
        public override bool IsDebugObject
        {
            get { return isDebugObject; }
            set { isDebugObject = value; }
        }
        #endregion
    }
}
