/*
 * Holds one row of MostPopularCategories: a category's id, name, meta text, dates, subscription
 * and enabled flags, and a BoughtProductsCount figure. Every stored property is a field-backed
 * column. ChildCount is the exception, filled from a SQL subquery rather than a column. Settings
 * come from Config<MostPopularCategoryConfig>.Current.
 */
using norteNia.Core.Helper;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Attributes.Schema;
using Core.DBO.Entity.Products;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;
using System;
using Core.DBO.Service.Products;
using Core.DBO.Config.Categories;

namespace Core.DBO.Entity.Categories
{
	/// <summary>
	/// Contains the most popular product categories.
	/// </summary>
	[Table ("MostPopularCategories")]
	public class MostPopularCategory : DBBusinessObject<MostPopularCategory>
	{
		#region Properties

		public const string PCategoryID = "CategoryID";

		private Nullable<int> categoryID;
		/// <summary>
		/// Declared as the only key, so a category id alone identifies a row.
		/// </summary>
		[Column, PrimaryKey]
		public Nullable<int> CategoryID {
			get {
				return categoryID;
			}
			set {
				categoryID = value;
			}
		}

		public const string PName = "Name";

		private String name;
		[DisplayName ("Name"), Column]
		public String Name {
			get {
				return name;
			}
			set {
				name = value;
			}
		}

		public const string PMetaTitle = "MetaTitle";

		private String metaTitle;
		[Column, DisplayName ("Meta Title")]
		public String MetaTitle {
			get {
				return metaTitle;
			}
			set {
				metaTitle = value;
			}
		}

		public const string PMetaKeywords = "MetaKeywords";

		private String metaKeywords;
		[DisplayName ("Meta Keywords"), Column]
		public String MetaKeywords {
			get {
				return metaKeywords;
			}
			set {
				metaKeywords = value;
			}
		}

		public const string PMetaDescription = "MetaDescription";

		private String metaDescription;
		[DisplayName ("Meta Description"), Column]
		public String MetaDescription {
			get {
				return metaDescription;
			}
			set {
				metaDescription = value;
			}
		}

		public const string PCreationDate = "CreationDate";

		private Nullable<DateTime> creationDate;
		[DisplayName ("Creation Date"), Column]
		public Nullable<DateTime> CreationDate {
			get {
				return creationDate;
			}
			set {
				creationDate = value;
			}
		}

		public const string PLastModifyDate = "LastModifyDate";

		private Nullable<DateTime> lastModifyDate;
		[Column, DisplayName ("Last Modify Date")]
		public Nullable<DateTime> LastModifyDate {
			get {
				return lastModifyDate;
			}
			set {
				lastModifyDate = value;
			}
		}

		public const string PSubscriptionOnly = "SubscriptionOnly";

		/// <summary>
		/// Plain bool, so it reads false until set. Its display text marks it as limiting the
		/// category to subscribers.
		/// </summary>
		private bool subscriptionOnly;
		[Column, DisplayName ("Available for subscribers only")]
		public bool SubscriptionOnly {
			get {
				return subscriptionOnly;
			}
			set {
				subscriptionOnly = value;
			}
		}

		public const string PIsDebugObject = "IsDebugObject";

		private bool isDebugObject;
		[Column]
		public override bool IsDebugObject {
			get {
				return isDebugObject;
			}
			set {
				isDebugObject = value;
			}
		}

		/// <summary>
		/// Has no Column attribute and no P constant; its value comes only from the subquery below.
		/// </summary>
		private Nullable<int> childCount;
		/// <summary>
		/// Counts Categories rows whose ParentCategoryID equals this row's CategoryID, with {0}
		/// standing for this entity's table qualifier in the query. For a category with three
		/// direct subcategories the value is 3; grandchildren are not counted.
		/// </summary>
		[SqlExpression ("select Count(*) from Categories as SubCategories where SubCategories.ParentCategoryID = {0}.CategoryID")]
		public Nullable<int> ChildCount {
			get {
				return childCount;
			}
			set {
				childCount = value;
			}
		}

		public const string PEnabled = "Enabled";

		/// <summary>
		/// Nullable here, whereas the other entities in this namespace use a plain bool, so null is
		/// a third state when reading it.
		/// </summary>
		private Nullable<bool> enabled;
		[Column, DisplayName (PEnabled)]
		public Nullable<bool> Enabled {
			get {
				return enabled;
			}
			set {
				enabled = value;
			}
		}

		public const string PBoughtProductsCount = "BoughtProductsCount";

		/// <summary>
		/// Nullable count, so a missing value stays distinct from 0.
		/// </summary>
		private Nullable<int> boughtProductsCount;
		[Column, DisplayName (PBoughtProductsCount)]
		public Nullable<int> BoughtProductsCount {
			get {
				return boughtProductsCount;
			}
			set {
				boughtProductsCount = value;
			}
		}
		#endregion

		public override IBaseEntityConfig Config {
			get {
				return Config<MostPopularCategoryConfig>.Current;
			}
		}
	}
}
