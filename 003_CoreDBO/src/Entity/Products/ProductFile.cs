using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Service.Products;
using norteNia.Validation.Attributes;
using norteNia.Core.Model;
using norteNia.Core.Config.Constants;
using Core.DBO.Config.Products;

namespace Core.DBO.Entity.Products
{
	/// <summary>
	/// Represents a file assigned to a product
	/// </summary>
	[Table("ProductFiles", EntityTitle = "ProductFile")]
	public class ProductFile : DBBusinessObject<ProductFile>, IBusinessObject, IEntity<int>
	{
		#region Properties Declarataion

		/// <summary>
		/// Property-name constants used in criteria; ProductID here is a plain column rather than a
		/// relation path.
		/// </summary>
		public const string PProductFileID = "ProductFileID";
		public const string PFileName = "FileName";
		public const string PTitle = "Title";
		public const string PIsPreview = "IsPreview";
		public const string PIsDebugObject = "IsDebugObject";
		public const string PProductID = "ProductID";

		private int? productFileID;
		private string fileName;
		private string title;
		private bool isPreview;
		private bool isDebugObject;
		/// <summary>
		/// The owning product is held by key only, so no product row is joined when files are
		/// loaded.
		/// </summary>
		private int? productID;
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the product file ID.
		/// </summary>
		/// <value>The product file ID.</value>
		[DisplayName("ProductFileID"), Column]
		[PrimaryKey]
		public int? ProductFileID
		{
			// Null until the file record is saved and its key assigned.
			get { return this.productFileID; }
			set { this.productFileID = value; }
		}

		/// <summary>
		/// Gets or sets the name of the file.
		/// </summary>
		/// <value>The name of the file.</value>
		[DisplayName("File"), Column]
		[RequiredValidator]
		[StringMaxLengthValidator(MaxLength = 255)]
		public string FileName
		{
			get { return this.fileName; }
			set { this.fileName = value; }
		}

        [DisplayName("Title"), Column]
        [RequiredValidator]
        [StringMaxLengthValidator(MaxLength = 255)]
        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is preview.
		/// </summary>
		/// <value><c>true</c> if this instance is preview; otherwise, <c>false</c>.</value>
		[DisplayName("Is Preview"), Column]
		public bool IsPreview
		{
			get { return this.isPreview; }
			set { this.isPreview = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is debug object.
		/// </summary>
		/// <value><c>true</c> if this instance is debug object; otherwise, <c>false</c>.</value>
		[Column]
		public override bool IsDebugObject
		{
			get { return this.isDebugObject; }
			set { this.isDebugObject = value; }
		}

		/// <summary>
		/// Gets or sets the product ID.
		/// </summary>
		/// <value>The product ID.</value>
		[RequiredValidator]
		[Column]
		[DisplayName("Product")]
		public int? ProductID
		{
			get { return this.productID; }
			set { this.productID = value; }
		}

		#endregion

		#region Factory

		/// <summary>
		/// Persistence is routed through the file service singleton.
		/// </summary>
		public override Factory<ProductFile> Factory
		{
			get
			{
				return ProductFileService.Instance;
			}
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Returns null when Title is unset, so callers that display or concatenate it must allow
		/// for null.
		/// </summary>
		public override string ToString()
		{
			return this.Title;
		}

		#endregion

		#region IBusinessObject Members

		/// <summary>
		/// Implemented explicitly, so the configuration is reachable only through an
		/// IBusinessObject reference.
		/// </summary>
		IBaseEntityConfig IBusinessObject.Config
		{
			get { return Config<ProductFileConfig>.Current; }
		}

		#endregion
	}
}
