/*
 * One product offered inside a kit, linked to the kit, the product and a category. It carries its
 * own title, price, quantity and IsDefault flag. Every validation rule is declared twice, once for
 * the "Grid" rule set and once for the default set, so the same checks apply on either path.
 * Loading and saving go through ProductKitItemService.Instance as the factory. SubTotal multiplies
 * price by quantity.
 */
using norteNia.Core.Config.Constants;
using norteNia.Core.Validation.Regex;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using Core.DBO.Config.ProductKits;
using Core.DBO.Entity.Products;
using norteNia.Validation.Attributes;
using Core.DBO.Entity.Categories;
using Core.DBO.Service.ProductKits;

namespace Core.DBO.Entity.ProductKits
{
	[Table("ProductKitItems", EntityTitle = "Product Kit Item")]
	[BindingEntity("Kit", "Product", "Kit.ProductKitID", "Product.ProductID")]
	public class ProductKitItem : DBBusinessObject<ProductKitItem>
	{
		#region [ Constants ]
		public const string PProductKitItemID = "ProductKitItemID";
		public const string PProductKit = "Kit";
		public const string PProductKitID = "Kit.ProductKitID";
		public const string PProduct = "Product";
		public const string PProductID = "Product.ProductID";
		public const string PCategory = "Category";
		public const string PCategoryID = "Category.CategoryID";
		public const string PCategoryName = "Category.Name";
		public const string PTitle = "Title";
		public const string PPrice = "Price";
		public const string PQuantity = "Quantity";
		public const string PIsDefault = "IsDefault";
		#endregion

		#region [ Storage ]
		private int? productKitItemID;
		private ProductKit kit;
		private Product product;
		private Category category;
		private string title;
		private decimal price;
		private int quantity;
		private bool isDefault;
		
		private bool isDebugObject;
		#endregion

		#region [ Properties ]
		[PrimaryKey]
		[Column]
		public int? ProductKitItemID
		{
			get { return productKitItemID; }
			set { productKitItemID = value; }
		}

      	/// <summary>
      	/// None of the three relations cascades on save, so kit, product and category rows must
      	/// exist before an item referencing them is saved.
      	/// </summary>
      	[ManyToOneRelation("ProductKitID", "ProductKitID", "ProductKits", "ProductKitID", ParseInnerProperties = false)]
		[SaveAction(CascadeTypes.None)]
		public ProductKit Kit
		{
			get { return kit; }
			set { kit = value; }
		}

    	[ManyToOneRelation("ProductID", "ProductID", "Products", "ProductID")] 
		[SaveAction(CascadeTypes.None)]
		public Product Product
        {
            get { return product; }
            set { product = value; }
        }

        /// <summary>
        /// Uses the same MainTableAlias string as ProductKitCategory.Category.
        /// </summary>
        [SaveAction(CascadeTypes.None)]
		[ManyToOneRelation("CategoryID", "CategoryID", "Categories", "CategoryID", MainTableAlias = "FK_ProductKitCategory_Category", ParseInnerProperties = false)]
        public Category Category
        {
			get { return category; }
			set { category = value; }
        }

		/// <summary>
		/// Each rule appears once for "Grid" and once for the default rule set. Changing a limit
		/// (title length 5 to 255) in only one of them makes the two paths disagree.
		/// </summary>
		[Column]
		[DisplayName("Title")]
		[RequiredValidator(RuleSet = "Grid")]
		[StringMinLengthValidator(RuleSet = "Grid", MinLength = 5)]
		[StringMaxLengthValidator(RuleSet = "Grid", MaxLength = 255)]
		[RequiredValidator]
		[StringMinLengthValidator(MinLength = 5)]
		[StringMaxLengthValidator(MaxLength = 255)]
		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		/// <summary>
		/// Price must match the MoneyNumeric template in both rule sets; no range is checked on the
		/// decimal here.
		/// </summary>
		[Column]
		[DisplayName("Price")]
		[RegularExpressionValidator(RuleSet = "Grid", RegexKey = RegexTemplates.MoneyNumeric)]
		[RequiredValidator]
		[RegularExpressionValidator(RegexKey = RegexTemplates.MoneyNumeric)]
		[RequiredValidator(RuleSet = "Grid")]
		public decimal Price
		{
			get { return price; }
			set { price = value; }
		}

		/// <summary>
		/// The quantity rules mirror Price, with a positive-integer template declared for both rule
		/// sets.
		/// </summary>
		[Column]
		[DisplayName("Quantity")]
		[RequiredValidator]
		[RegularExpressionValidator(RuleSet = "Grid", RegexKey = RegexTemplates.PositiveIntegerNumber)]
		[RequiredValidator(RuleSet = "Grid")]
		[RegularExpressionValidator(RegexKey = RegexTemplates.PositiveIntegerNumber)]
		public int Quantity
		{
			get { return quantity; }
			set { quantity = value; }
		}

		[Column]
		[DisplayName("Default")]
        public bool IsDefault
        {
            get { return isDefault; }
			set { isDefault = value; }
        }

		[Column]
		public override bool IsDebugObject
		{
			get { return isDebugObject; }
			set { isDebugObject = value; }
		}

		public decimal SubTotal
		{
			// For example, Price 4.99 and Quantity 2 give 9.98; the kit's own product price is not
			// involved.
			get { return Price * Quantity; }
		}

		/// <summary>
		/// Routes this entity's factory work to the ProductKitItemService singleton.
		/// </summary>
		public override Factory<ProductKitItem> Factory
		{
			get { return ProductKitItemService.Instance; }
		}
		
		public override IBaseEntityConfig Config
		{
			get { return Config<ProductKitItemConfig>.Current; }
		}
		#endregion
	}
}
