using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Attributes.Schema;
using Core.DBO.Entity.Media;
using norteNia.DAL.Enums;
using Core.DBO.Service.Products;
using Core.DBO.Config.Products;
using norteNia.Core.Extension;
using norteNia.Validation.Attributes;
using norteNia.Core.Config.Constants;

namespace Core.DBO.Entity.Products
{
	/// <summary>
	/// Represents an image that is assigned to a product
	/// </summary>
	[Table("ProductImages", EntityTitle = "Product Image")]
	public class ProductImage : DBBusinessObject<ProductImage>, IImage
	{
		#region Properties Declaration

		/// <summary>
		/// Property paths used in criteria; PProductID reaches through the product relation to its
		/// key.
		/// </summary>
		public const string PProductImageID = "ProductImageID";
		public const string PProductID = "Product.ProductID";
		public const string PTitle = "Title";
		public const string PFileName = "FileName";
		public const string PIsMain = "IsMain";

		private int? productImageID;
		private string fileName;
		private string title;
		private Product product;
		/// <summary>
		/// Nullable, so an image may be neither marked nor unmarked as the default.
		/// </summary>
		private bool? isMain;
		private bool isDebugObject;
		#endregion

		#region Properties

		#region ProductImageID
		/// <summary>
		/// Gets or sets the image ID.
		/// </summary>
		/// <value>The image ID.</value>
		[PrimaryKey]
		[Column]
		public int? ProductImageID
		{
			get { return this.productImageID; }
			set { this.productImageID = value; }
		}
		#endregion

		/// <summary>
		/// Gets or sets the name of the file.
		/// </summary>
		/// <value>The name of the file.</value>
		[Column]
		[RequiredValidator]
		[DisplayName("File Name")]
		public string FileName
		{
			get { return this.fileName; }
			set { this.fileName = value; }
		}

		#region Title
		/// <summary>
		/// Gets or sets the title.
		/// </summary>
		/// <value>The title.</value>
		[Column]
		[RequiredValidator]
		[DisplayName("Title")]
		public string Title
		{
			get { return this.title; }
			set { this.title = value; }
		}
		#endregion

		#region Product
		/// <summary>
		/// Gets or sets the product.
		/// </summary>
		/// <value>The product.</value>
		[ManyToOneRelation("ProductID", "ProductID", "Products", "ProductID", JoinType=JoinTypes.InnerJoin, ParseInnerProperties=false)]
		[RequiredValidator]
		public Product Product
		{
			// Loaded with an inner join, so an image whose product row is missing is left out of
			// query results.
			get { return this.product; }
			set { this.product = value; }
		}
		#endregion

		#region IsMain
		[Column]
		[DisplayName("Use as default image")]
		public bool? IsMain
		{
			get { return this.isMain; }
			set { this.isMain = value; }
		}
		#endregion

		#region IsDebugObject
		[Column]
		public override bool IsDebugObject
		{
			get { return this.isDebugObject; }
			set { this.isDebugObject = value; }
		}
		#endregion

		#endregion

		#region Service

		/// <summary>
		/// Persistence is routed through the image service singleton.
		/// </summary>
		public override Factory<ProductImage> Factory
		{
			get
			{
				return ProductImageService.Instance;
			}
		}

		#endregion

		#region Overrides

		public override string ToString()
		{
			// Falls back to the base text when Title is null, so a missing title does not return
			// null.
			return this.Title.NullSafe(base.ToString());
		}

		#endregion

		#region Config
		/// <summary>
		/// Exposes the shared product-image configuration.
		/// </summary>
		public override IBaseEntityConfig Config
		{
			get { return Config<ProductImageConfig>.Current; }
		}

		#endregion
	}
}
