using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using norteNia.Validation.Attributes;
using Core.DBO.Service.Products;
using norteNia.DAL.Enums;
using Core.DBO.Config.Products;
using Core.DBO.Entity.Categories;

namespace Core.DBO.Entity.Products
{
	/// <summary>
	/// Represent a category assigned to a product
	/// </summary>
	[BindingEntity("Product", "Category", "Product.ProductID", "Category.CategoryID")]
	[Table("ProductCategories", EntityTitle = "Product Category")]
	public class ProductCategory : DBBusinessObject<ProductCategory>
	{
		#region Properties Declaration

		/// <summary>
		/// Property paths used in criteria; dotted names reach through the relation to the related
		/// entity's key.
		/// </summary>
		public const string PProductCategoryID = "ProductCategoryID";
		public const string PProduct = "Product";
		public const string PCategory = "Category";
		public const string PProductID = "Product.ProductID";
		public const string PCategoryID = "Category.CategoryID";
		public const string PIsDebugObject = "IsDebugObject";

		/// <summary>
		/// A plain int, so an unsaved link reads as zero rather than null.
		/// </summary>
		private int productCategoryID;
		private Product product;
		private Category category;
		private bool isDebugObject;
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the product category ID.
		/// </summary>
		/// <value>The product category ID.</value>
		[DisplayName("ProductCategoryID"), Column]
		[PrimaryKey, RequiredValidator]
		public int ProductCategoryID
		{
			get { return this.productCategoryID; }
			set { this.productCategoryID = value; }
		}

		/// <summary>
		/// Gets or sets the product.
		/// </summary>
		/// <value>The product.</value>
		[ManyToOneRelation("ProductID", "ProductID", "Products", "ProductID", ParseInnerProperties = false)]
		[SaveAction(CascadeTypes.None)]
		public Product Product
		{
			// Not cascaded on save, so the product must already exist before this link is saved.
			get { return this.product; }
			set { this.product = value; }
		}

		/// <summary>
		/// Gets or sets the category.
		/// </summary>
		/// <value>The category.</value>
		[ManyToOneRelation("CategoryID", "CategoryID", "Categories", "CategoryID", MainTableAlias = "FK_ProductCategory_Category", ParseInnerProperties = false)]
		[SaveAction(CascadeTypes.None)]
		public Category Category
		{
			// Joined under the alias "FK_ProductCategory_Category", which criteria on this join
			// must use.
			get { return this.category; }
			set { this.category = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is debug object.
		/// </summary>
		/// <value><c>true</c> if this instance is debug object; otherwise, <c>false</c>.</value>
		[DisplayName("IsDebugObject"), Column]
		public override bool IsDebugObject
		{
			get { return this.isDebugObject; }
			set { this.isDebugObject = value; }
		}

		#endregion

		#region Service

		/// <summary>
		/// Loading and saving are routed through the category service singleton.
		/// </summary>
		public override Factory<ProductCategory> Factory
		{
			get { return ProductCategoryService.Instance; }
		}

		#endregion

	}
}
