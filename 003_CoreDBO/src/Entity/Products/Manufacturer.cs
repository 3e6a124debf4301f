using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Config.Products;
using norteNia.Validation.Attributes;
using norteNia.Core.Validation.Regex;
using norteNia.DAL.Queries.Expressions;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;

namespace Core.DBO.Entity.Products
{
	/// <summary>
	/// Represents a manufacturer
	/// </summary>
	[Table("Manufacturers", EntityTitle = "Manufacturer")]
	public class Manufacturer : DBBusinessObject<Manufacturer>, IDefaultFilter
	{
		#region Properties Declaration

		/// <summary>
		/// Property-name constants used when building query criteria; they must match the mapped
		/// property names, so renaming a property without updating its constant breaks the filters
		/// that use it.
		/// </summary>
		public const string PManufacturerID = "ManufacturerID";
		public const string PTitle = "Title";
		public const string PUrl = "Url";
		public const string PContactName = "ContactName";
		public const string PContactPhone = "ContactPhone";
		public const string PEmail = "Email";
		public const string PNotes = "Notes";
		public const string PSiteID = "SiteID";

		private int? manufacturerID;
		private string title;
		private string contactName;
		private string contactPhone;
		private string email;
		private string notes;
		private string url;
		private bool isDebugObject;
		private int? siteID;
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the manufacturer identifier.
		/// </summary>
		/// <value>The manufacturer identifier.</value>
		[DisplayName("ManufacturerID"), PrimaryKey]
		[RequiredValidator]
		[Column]
		public int? ManufacturerID
		{
			// Null until the record is saved and the key is assigned.
			get { return this.manufacturerID; }
			set { this.manufacturerID = value; }
		}

		/// <summary>
		/// Gets or sets the title.
		/// </summary>
		/// <value>The title.</value>
		[DisplayName("Title"), Column]
        [RequiredValidator(OrderNumber = 1)]
        [StringMaxLengthValidator(MaxLength = 255, OrderNumber = 2)]
		[UniqueValidator(OrderNumber = 3)]
		public string Title
		{
			get { return this.title; }
			set { this.title = value; }
		}

		/// <summary>
		/// Gets or sets the name of the contact.
		/// </summary>
		/// <value>The name of the contact.</value>
        [DisplayName("Contact Name"), Column]
        [RequiredValidator(OrderNumber = 1)]
        [StringMaxLengthValidator(MaxLength = 255, OrderNumber = 2)]
		public string ContactName
		{
			get { return this.contactName; }
			set { this.contactName = value; }
		}

		/// <summary>
		/// Gets or sets the contact phone.
		/// </summary>
		/// <value>The contact phone.</value>
		[DisplayName("Contact Phone"), Column]
		[RegularExpressionValidator(RegexKey = RegexTemplates.Phone)]
		public string ContactPhone
		{
			get { return this.contactPhone; }
			set { this.contactPhone = value; }
		}

		/// <summary>
		/// Gets or sets the email.
		/// </summary>
		/// <value>The email.</value>
		[DisplayName("Email"), Column]
		[RegularExpressionValidator(RegexKey = RegexTemplates.Email)]
        [RequiredValidator(OrderNumber = 1)]
        [StringMaxLengthValidator(MaxLength = 255, OrderNumber = 2)]
		public string Email
		{
			get { return this.email; }
			set { this.email = value; }
		}

		/// <summary>
		/// Gets or sets the url.
		/// </summary>
		/// <value>The url.</value>
		[DisplayName("Url"), Column]
		[StringMaxLengthValidator(MaxLength = 50)]
		[RegularExpressionValidator(RegexKey = RegexTemplates.SEO)]
		[RequiredValidator]
		[UniqueValidator]
		public string Url
		{
			get { return this.url; }
			set { this.url = value; }
		}

		/// <summary>
		/// Gets or sets the notes.
		/// </summary>
		/// <value>The notes.</value>
		[DisplayName("Notes"), Column]
		[StringMaxLengthValidator(MaxLength=1000)]
		public string Notes
		{
			get { return this.notes; }
			set { this.notes = value; }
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

		/// <summary>
		/// Holds the site this manufacturer belongs to and is compared by the default filter; a
		/// null value never equals a concrete site ID, so such rows fall outside every site's
		/// filtered queries.
		/// </summary>
		[Column]
		public int? SiteID
		{
			get { return this.siteID; }
			set { this.siteID = value; }
		}
		

		#endregion
		#region Ovverrides

		/// <summary>
		/// Converts to string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Returns null when Title is unset, so callers that display or concatenate it must
			// allow for null.
			return this.Title;
		}

		#endregion

		#region IDefaultFilter Members

		/// <summary>
		/// Default filter that limits manufacturer queries to the current site by matching SiteID
		/// to the running application's site.
		/// </summary>
		public ICriterion Condition
		{
			// The site is read on every access, so a cached criterion would keep the site that was
			// current when it was built.
			get { return Expression.Equal(PSiteID, ApplicationInstance.Instance.SiteID); }
		}

		#endregion
		#region Config
		/// <summary>
		/// Exposes the shared manufacturer configuration rather than a per-instance copy.
		/// </summary>
		public override IBaseEntityConfig Config
		{
			get { return Config<ManufacturerConfig>.Current; }
		}

		#endregion
	}
}
