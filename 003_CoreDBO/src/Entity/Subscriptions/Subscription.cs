/*
 * Maps a subscription plan in Subscriptions, with title, description, debug flag and owning site
 * ID. It implements IDefaultFilter by supplying a criterion that compares SiteID with the running
 * application's site ID. Title is required and limited to 255 characters, and the other fields
 * carry no validation.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.Validation.Attributes;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.BusinessObjects;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using Core.DBO.Config.Subscriptions;

using Core.DBO.Entity.Categories;

namespace Core.DBO.Entity.Subscriptions
{
    /// <summary>
    /// Entity object for Subscription.
    /// </summary>
	[Table("Subscriptions", EntityTitle="Subscription")]
    public class Subscription : DBBusinessObject<Subscription>, IDefaultFilter
    {
        #region Public Constants

        public const string PSubscriptionID = "SubscriptionID";
        public const string PTitle = "Title";
        public const string PIsDebugObject = "IsDebugObject";
        public const string PDescription = "Description";
		public const string PSiteID = "SiteID";

        #endregion

        #region Instance Variables

        private int? subscriptionID;
        private string title;
        private string description;
        private bool isDebugObject;
		private int? siteID;

        #endregion

        #region IBaseEntity Members

        /// <summary>
        /// The Identity of the Subscription.
        /// </summary>
		[Column]
		[PrimaryKey()]
		public int? SubscriptionID
		{
			get
			{
				return this.subscriptionID;
			}
			set
			{
				this.subscriptionID = value;
			}
		}

        #endregion

        #region Properties

		[DisplayName("Title"), Column]
		[RequiredValidator(OrderNumber=1)]
		[StringMaxLengthValidator(MaxLength = 255, OrderNumber=2)]
		public string Title
		{
			get
			{
				return this.title;
			}
			set
			{
				this.title = value;
			}
		}

		[DisplayName("Description"), Column]
		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		[DisplayName("IsDebugObject"), Column]
		public override bool IsDebugObject
		{
			get
			{
				return this.isDebugObject;
			}
			set
			{
				this.isDebugObject = value;
			}
		}

		/// <summary>
		/// SiteID is a plain column, and it is the field the default-filter criterion compares.
		/// </summary>
		[Column]
		public int? SiteID
		{
			get
			{
				return this.siteID;
			}
			set
			{
				this.siteID = value;
			}
		}

        #endregion

		#region IDefaultFilter Members

		public ICriterion Condition
		{
			get
			{
				// Built fresh on every read, so it follows ApplicationInstance.Instance.SiteID at
				// that moment; with a site ID of 4 it matches rows whose SiteID is 4.
				return Expression.Equal(PSiteID, ApplicationInstance.Instance.SiteID);
			}
		}

		#endregion

		#region Methods

		public override IBaseEntityConfig Config
		{
			get
			{
				return Config<SubscriptionConfig>.Current;
			}
		}

		/// <summary>
		/// Returns a string that represents the title of the Subscription class.
		/// </summary>
		/// <returns>A string that represents the title of the Subscription class.</returns>
		public override string ToString()
		{
			// Returns null while Title is unset.
			return Title;
		}
		
		#endregion
    }	
}
