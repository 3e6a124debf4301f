using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.Enums;
using Core.DBO.Service.Products;
using Core.DBO.Config.Products;
using norteNia.Validation.Attributes;

namespace Core.DBO.Entity.Products
{
	/// <summary>
	/// Represents a <see langword="class"/> for related products
	/// </summary>
	[Table("RelatedProducts", EntityTitle = "Related Product")]
	[BindingEntity("FirstProductID", "SecondProduct.ProductID", "FirstProductID", "SecondProduct.ProductID")]
	public class RelatedProduct : DBBusinessObject<RelatedProduct>
	{
		#region Properties Declaration

		/// <summary>
		/// The two sides of the link are stored differently: the first product by key, the second
		/// as a relation loaded from SecondProductID.
		/// </summary>
		public const string PRelatedProductID = "RelatedProductID";
		public const string PFirstProductID = "FirstProductID";
		public const string PSecondProductID = "SecondProduct.ProductID";
		/// <summary>
		/// Holds the same path as PSecondProductID, so criteria built with either constant are
		/// identical.
		/// </summary>
		public const string PSecondProduct = "SecondProduct.ProductID";
		public const string PIsDebugObject = "IsDebugObject";

		private int? relatedProductID ;
		private int? firstProductID;
		private Product secondProduct = null;
		private bool isDebugObject;
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the related product ID.
		/// </summary>
		/// <value>The related product ID.</value>
		[DisplayName("RelatedProductID"), Column]
		[PrimaryKey, RequiredValidator]
		public int? RelatedProductID
		{
			get { return this.relatedProductID; }
			set { this.relatedProductID = value; }
		}

		/// <summary>
		/// Gets or sets the first product ID.
		/// </summary>
		/// <value>The first product ID.</value>
		[RequiredValidator]
		[DisplayName("Related Product ID"), Column]
		public int? FirstProductID
		{
			// Stores the key of the product whose related list this row belongs to.
			get { return this.firstProductID; }
			set { this.firstProductID = value; }
		}

		/// <summary>
		/// Gets or sets the second product.
		/// </summary>
		/// <value>The second product.</value>
		[ManyToOneRelation("SecondProductID", "ProductID", "Products", "ProductID", ParseInnerProperties=false)]
		[SaveAction(CascadeTypes.None)]
		[DisplayName("Related Product")]
		public Product SecondProduct
		{
			// Not cascaded on save, so the related product must already exist.
			get { return this.secondProduct; }
			set { this.secondProduct = value; }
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

		#region Constructor

		/// <summary>
		/// Starts SecondProduct as an empty product, so SecondProduct is not null on a new instance
		/// and its ProductID can be set before saving.
		/// </summary>
		public RelatedProduct()
		{
			this.SecondProduct = new Product();
		}

		#endregion

	}
}
