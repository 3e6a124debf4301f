/*
 * Link entity that pairs one Subscription with one ContentPage in SubscriptionContentPages.
 * BindingEntity names both sides and their key paths, Subscription.SubscriptionID and
 * ContentPage.ContentPageID. Both relations use CascadeTypes.None, so saving the link does not
 * cascade to the page or the subscription.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;

using Core.DBO.Entity.Content;

namespace Core.DBO.Entity.Subscriptions
{
	/// <summary>
	/// Entity object for SubscriptionContentPage.
	/// </summary>
	[BindingEntity("Subscription", "ContentPage", "Subscription.SubscriptionID", "ContentPage.ContentPageID")]
	[Table("SubscriptionContentPages", EntityTitle="SubscriptionContentPage", IsDebugable=false)]
	public class SubscriptionContentPage : DBBusinessObject<SubscriptionContentPage>
	{
		#region Public Constants

		public const string PSubscriptionCategoryID = "SubscriptionCategoryID";
		/// <summary>
		/// PContentPageID and PSubscriptionID repeat the paths given to BindingEntity, for queries
		/// that filter links by either side.
		/// </summary>
		public const string PContentPage = "ContentPage";
		public const string PContentPageID = "ContentPage.ContentPageID";
		public const string PSubscription = "Subscription";
		public const string PSubscriptionID = "Subscription.SubscriptionID";

		#endregion

		#region Instance Variables

		private int? subscriptionContentPageID;
		private ContentPage contentPage;
		private Subscription subscription;

		#endregion

		#region IBaseEntity's Members

		/// <summary>
		/// The Identity of the SubscriptionContentPage.
		/// </summary>
		[DisplayName("SubscriptionContentPageID"), Column]
		[RequiredValidator()]
		[PrimaryKey()]
		public int? SubscriptionContentPageID
		{
			get
			{
				return this.subscriptionContentPageID;
			}
			set
			{
				this.subscriptionContentPageID = value;
			}
		}

		#endregion

		#region Properties

		[ManyToOneRelation("SubscriptionID", "SubscriptionID", "Subscriptions", "SubscriptionID")]
		[SaveAction(norteNia.DAL.Enums.CascadeTypes.None)]
		public Subscription Subscription
		{
			get
			{
				return this.subscription;
			}
			set
			{
				this.subscription = value;
			}
		}

		/// <summary>
		/// Declared like the Subscription side: a relation keyed on ContentPageID against
		/// ContentPages with no validator, so either end may be null in memory.
		/// </summary>
		[ManyToOneRelation("ContentPageID", "ContentPageID", "ContentPages", "ContentPageID")]
		[SaveAction(norteNia.DAL.Enums.CascadeTypes.None)]
		public ContentPage ContentPage
		{
			get
			{
				return this.contentPage;
			}
			set
			{
				this.contentPage = value;
			}
		}

		#endregion
	}
}
