/*
 * Records that a customer holds a subscription. Each row links one Customer and one Subscription
 * and stores the expiry date, payment order ID, active flag and length as columns of
 * CustomerSubscriptions. Both links use CascadeTypes.None, so saving this row does not cascade to
 * the customer or subscription it points at. OwnerName is a read-only display value taken from the
 * customer's profile, and the constants give query paths that reach through Customer into
 * CustomerProfile.
 */
using System;

using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Extension;
using norteNia.DAL.Queries.Expressions;

using Core.DBO.Entity.Customers;

namespace Core.DBO.Entity.Subscriptions
{
	[Table("CustomerSubscriptions", EntityTitle="CustomerSubscription")]
	public class CustomerSubscription : DBBusinessObject<CustomerSubscription>
	{
		#region Public Constants

		public const string PCustomerSubscriptionID = "CustomerSubscriptionID";
		public const string PSubscriptionID = "Subscription.SubscriptionID";
		public const string PPaymentOrderID = "PaymentOrderID";
		public const string PExpiryDate = "ExpiryDate";
		public const string PIsActive = "IsActive";
		public const string PCustomerID = "Customer.CustomerID";
		public const string PCustomerProfileID = "Customer.CustomerProfile.CustomerProfileID";
		public const string PCustomerFirstName = "Customer.CustomerProfile.FirstName";
		public const string PCustomerLastName = "Customer.CustomerProfile.LastName";
		public const string PIsDebugObject = "IsDebugObject";

		#endregion

		#region Instance Variables

		/// <summary>
		/// Backing fields; the key, expiry date and payment order ID are nullable, while length and
		/// the two flags default to 0 and false.
		/// </summary>
		private int? customerSubscriptionID;
		private Subscription subscription;
		private Customer customer;
		private DateTime? expiryDate;
		private int? paymentOrderID;
		private bool isActive;
		private int length;
		private bool isDebugObject;

		#endregion

		#region IBaseEntity's Members

		/// <summary>
		/// The Identity of the CustomerSubscription.
		/// </summary>
		[PrimaryKey]
		[Column]
		public int? CustomerSubscriptionID
		{
			get
			{
				return this.customerSubscriptionID;
			}
			set
			{
				this.customerSubscriptionID = value;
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

		[ManyToOneRelation("CustomerID", "CustomerID", "Customers", "CustomerID")]
		[SaveAction(norteNia.DAL.Enums.CascadeTypes.None)]
		public Customer Customer
		{
			get
			{
				return this.customer;
			}
			set
			{
				this.customer = value;
			}
		}

		[DisplayName("Expiry Date"), Column]
		public DateTime? ExpiryDate
		{
			get
			{
				return this.expiryDate;
			}
			set
			{
				this.expiryDate = value;
			}
		}

		/// <summary>
		/// PaymentOrderID is a plain integer column, not a relation, so no payment object is loaded
		/// with the subscription.
		/// </summary>
		[Column]
		public int? PaymentOrderID
		{
			get
			{
				return this.paymentOrderID;
			}
			set
			{
				this.paymentOrderID = value;
			}
		}

		[DisplayName("Is Active"), Column]
		public bool IsActive
		{
			get
			{
				return this.isActive;
			}
			set
			{
				this.isActive = value;
			}
		}

		/// <summary>
		/// Length has no validator here, unlike the Length on SubscriptionOffer, which must not be
		/// negative.
		/// </summary>
		[DisplayName("Length"), Column]
		public int Length
		{
			get
			{
				return this.length;
			}
			set
			{
				this.length = value;
			}
		}

		[Column]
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

		#endregion

		#region Composite Properties

		/// <summary>
		/// CompositeProperty ties this display value, which has no column of its own, to the
		/// first-name and last-name paths.
		/// </summary>
		[CompositeProperty(PCustomerFirstName, PCustomerLastName)]
		[DisplayName("Owner's Name")]
		public string OwnerName
		{
			get
			{
				// Starts from an empty string so that a missing customer or profile yields ""
				// rather than null; otherwise it returns CustomerProfile.Name as that class builds
				// it.
				string ownerName = string.Empty;

				if (Customer != null && Customer.CustomerProfile != null)
				{
					ownerName = Customer.CustomerProfile.Name;
				}

				return ownerName;
			}
		}

		#endregion
	}
}
