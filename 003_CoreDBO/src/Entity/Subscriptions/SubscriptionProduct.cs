/*
 * Link entity that pairs one Subscription with one Product in SubscriptionProducts, declared
 * through BindingEntity with key paths Subscription.SubscriptionID and Product.ProductID. Both
 * relations use CascadeTypes.None, so a link row does not cascade saves to the subscription or
 * product. This differs from SubscriptionOffer, whose Product relation uses CascadeTypes.Delete.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;

using Core.DBO.Entity.Products;

namespace Core.DBO.Entity.Subscriptions
{
	/// <summary>
	/// Entity object for SubscriptionProduct.
	/// </summary>
	[BindingEntity("Subscription", "Product", "Subscription.SubscriptionID", "Product.ProductID")]
	[Table("SubscriptionProducts", EntityTitle="SubscriptionProduct", IsDebugable=false)]
	public class SubscriptionProduct : DBBusinessObject<SubscriptionProduct>
	{
		#region Public Constants

		public const string PSubscriptionCategoryID = "SubscriptionCategoryID";
		public const string PProduct = "Product";
		public const string PProductID = "Product.ProductID";
		public const string PSubscription = "Subscription";
		public const string PSubscriptionID = "Subscription.SubscriptionID";

		#endregion

		#region Instance Variables

		/// <summary>
		/// Backing fields; the link key is nullable and required by its validator, and both ends
		/// start unset.
		/// </summary>
		private int? subscriptionProductID;
		private Product product;
		private Subscription subscription;

		#endregion

		#region IBaseEntity's Members

		/// <summary>
		/// The Identity of the SubscriptionProduct.
		/// </summary>
		[DisplayName("SubscriptionProductID"), Column]
		[RequiredValidator()]
		[PrimaryKey()]
		public int? SubscriptionProductID
		{
			get
			{
				return this.subscriptionProductID;
			}
			set
			{
				this.subscriptionProductID = value;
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
		/// Unlike the Product relation on SubscriptionOffer, this one does not set
		/// ParseInnerProperties.
		/// </summary>
		[ManyToOneRelation("ProductID", "ProductID", "Products", "ProductID")]
		[SaveAction(norteNia.DAL.Enums.CascadeTypes.None)]
		public Product Product
		{
			get
			{
				return this.product;
			}
			set
			{
				this.product = value;
			}
		}

		#endregion
	}
}
