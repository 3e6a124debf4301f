using System;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using norteNia.DAL.Attributes.Schema;
using Core.DBO.Config.Products;
using norteNia.Validation.Attributes;
using norteNia.BLL.Web;
using norteNia.DAL.Queries.Expressions;
using norteNia.Core.Validation.Regex;
using norteNia.Core.Config.Constants;

namespace Core.DBO.Entity.Products
{
	/// <summary>
	/// Represents a Supplier
	/// </summary>
	[Table("Suppliers", EntityTitle = "Supplier")]
	public class Supplier : DBBusinessObject<Supplier>, IDefaultFilter
	{
		#region Properties Declaration

		/// <summary>
		/// Property-name constants used in criteria; stock period paths reach through the relation.
		/// </summary>
		public const string PSupplierID = "SupplierID";
		public const string PTitle = "Title";
		public const string PUrl = "Url";
		public const string PContactName = "ContactName";
		public const string PStockPeriodID = "StockPeriod.StockPeriodID";
		public const string PContactPhone = "ContactPhone";
		public const string PEmail = "Email";
		public const string PNotes = "Notes";
		public const string PStockPeriod = "StockPeriod";
		public const string PStockPeriodName = "StockPeriod.Name";
		public const string PSiteID = "SiteID";
		
		private int? supplierID = null;
		private string title;
		private string contactName;
		private string contactPhone;
		private string email;
		private string notes;
		private string url;
		/// <summary>
		/// Optional; when null, the supplier has no stock period.
		/// </summary>
		private StockPeriod stockPeriod = null;
		private bool isDebugObject;
		private int? siteID;
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the supplier identifier.
		/// </summary>
		/// <value>The supplier identifier.</value>
		[DisplayName("SupplierID"), PrimaryKey, RequiredValidator]
		[Column]
		public int? SupplierID
		{
			get { return this.supplierID; }
			set { this.supplierID = value; }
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
		[RequiredValidator(OrderNumber=1)]
		[StringMaxLengthValidator(MaxLength=255, OrderNumber=2)]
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
		[RequiredValidator]
		[StringMaxLengthValidator(MaxLength = 255)]
		public string Email
		{
			get { return this.email; }
			set { this.email = value; }
		}

		/// <summary>
		/// Gets or sets the notes.
		/// </summary>
		/// <value>The notes.</value>
		[DisplayName("Notes"), Column]
        [StringMaxLengthValidator(MaxLength = 1000)]
		public string Notes
		{
			get { return this.notes; }
			set { this.notes = value; }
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
		/// Gets or sets the product stock period.
		/// </summary>
		/// <value>The stock period.</value>
		[DisplayName("Stock Period"), AllowNulls]
		[ManyToOneRelation("StockPeriodID", "StockPeriodID", "StockPeriods", "StockPeriodID", MainTableAlias = "sp")]
		[SaveAction(CascadeTypes.None)]
		public StockPeriod StockPeriod
		{
			// Joined under the alias "sp" and not cascaded, so the period must already exist
			// before it is assigned.
			get { return this.stockPeriod; }
			set { this.stockPeriod = value; }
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
		/// Holds the site this supplier belongs to and is compared by the default filter; a null
		/// value never equals a concrete site ID, so such rows fall outside every site's filtered
		/// queries.
		/// </summary>
		[Column]
		public int? SiteID
		{
			get { return this.siteID; }
			set { this.siteID = value; }
		}
		

		#endregion

		#region Overrides

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			// Returns null when Title is unset, so callers that display or concatenate it must
			// allow for null.
			return this.Title;
		}

		#endregion

		#region IDefaultFilter Members

		/// <summary>
		/// Default filter that limits supplier queries to the current site by matching SiteID to
		/// the running application's site.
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
		/// Exposes the shared supplier configuration.
		/// </summary>
		public override IBaseEntityConfig Config
		{
			get { return Config<SupplierConfig>.Current; }
		}

		#endregion
	}
}
