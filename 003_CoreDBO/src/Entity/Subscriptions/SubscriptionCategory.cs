/*
 * Link entity that pairs one Subscription with one Category in SubscriptionCategories. The
 * BindingEntity attribute names both sides and the key paths that join them. Both relations use
 * CascadeTypes.None, so saving a link row does not cascade a save to the subscription or category.
 * Unlike Subscription, this class has no IsDebugObject column.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;

using Core.DBO.Entity.Categories;

namespace Core.DBO.Entity.Subscriptions
{
	/// <summary>
	/// Entity object for SubscriptionCategory.
	/// </summary>
	[BindingEntity("Subscription", "Category", "Subscription.SubscriptionID", "Category.CategoryID")]
	[Table("SubscriptionCategories", EntityTitle="SubscriptionCategory", IsDebugable=false)]
	public class SubscriptionCategory : DBBusinessObject<SubscriptionCategory>
	{
		#region Public Constants

		/// <summary>
		/// Query paths; the dotted forms reach the keys of the two linked records and match the
		/// paths given to BindingEntity.
		/// </summary>
		public const string PSubscriptionCategoryID = "SubscriptionCategoryID";
		public const string PCategory = "Category";
		public const string PCategoryID = "Category.CategoryID";
		public const string PSubscription = "Subscription";
		public const string PSubscriptionID = "Subscription.SubscriptionID";

		#endregion

		#region Instance Variables

		/// <summary>
		/// Backing fields; the link's own key is nullable, and both ends start as null.
		/// </summary>
		private int? subscriptionCategoryID;
		private Category category;
		private Subscription subscription;

		#endregion

		#region IBaseEntity's Members

		/// <summary>
		/// The Identity of the SubscriptionCategory.
		/// </summary>
		[DisplayName("SubscriptionCategoryID"), Column]
		[RequiredValidator()]
		[PrimaryKey()]
		public int? SubscriptionCategoryID
		{
			get
			{
				return this.subscriptionCategoryID;
			}
			set
			{
				this.subscriptionCategoryID = value;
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

		[ManyToOneRelation("CategoryID", "CategoryID", "Categories", "CategoryID")]
		[SaveAction(norteNia.DAL.Enums.CascadeTypes.None)]
		public Category Category
		{
			get
			{
				return this.category;
			}
			set
			{
				this.category = value;
			}
		}

		#endregion
	}
}
