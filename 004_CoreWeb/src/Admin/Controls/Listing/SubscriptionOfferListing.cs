using System;
using norteNia.Controls;
using norteNia.DAL.Queries.Expressions;
using Core.DBO;
using Core.DBO.Entity.Subscriptions;

namespace Core.Web.Admin.Controls.Listing
{
	/// <summary>
	/// Summary description for SubscriptionOfferListing.
	/// </summary>
	public class SubscriptionOfferListing : Objects.Controls.CoreListingControl<SubscriptionOffer>, IStatelessControl
	{
		#region Filter Controls
		protected Objects.Controls.FilterTextBox SearchBox;
		#endregion
		#region Handlers
		protected void DataRetrivingHandler(object sender, EventArgs e)
		{
			// -1 stands for no current or unsaved subscription, so no offers are listed rather
			// than all offers.
			Grid.DefaultCondition = Expression.Equal("Subscription.SubscriptionID", CurrentSubscriptionID);
		}
		#endregion
		#region Properties

		/// <summary>
		/// Gets the current Subscription
		/// </summary>
		public Subscription CurrentSubscription
		{
			get
			{
				// GetBean is dereferenced without a check, so the Subscription bean must be
				// registered.
				return Global.EntityStorage.GetBean<Subscription>().CurrentItem;
			}
		}

		/// <summary>
		/// Gets the current subscription ID
		/// </summary>
		public int CurrentSubscriptionID
		{
			get
			{
				if (CurrentSubscription != null && CurrentSubscription.SubscriptionID != null)
				{
					return CurrentSubscription.SubscriptionID.Value;
				}

				return -1;
			}
		}
		#endregion
		#region Methods


		/// <summary>
		/// Reloads the listing data
		/// </summary>
		public void ForceDataBind()
		{
			RetrieveData();
		}
		#endregion
	}
}
