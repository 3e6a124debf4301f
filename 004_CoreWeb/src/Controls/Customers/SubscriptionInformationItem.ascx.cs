/*
 * Supplies display text for one subscription assigned through CustomerSubscription: title,
 * description, formatted expiry date and a status label. Title and Description fall back to an
 * empty string when the customer subscription or its Subscription is missing. ExpiryDate falls
 * back the same way when no expiry date is set. Status chooses between the active and pending
 * labels from UI configuration by IsActive.
 */
using CustomerSubscription = Core.DBO.Entity.Subscriptions.CustomerSubscription;
using norteNia.Core.Config.Constants;
using Core.Web.Constants.UI;
using Core.Web.Objects.Controls;

namespace Core.Web.Controls.Customers
{
    public class SubscriptionInformationItem : FrontControl
    {
        public CustomerSubscription CustomerSubscription { get; set; }

        protected string Title
        {
            get
            {
                string title = string.Empty;
                if ( CustomerSubscription != null && CustomerSubscription.Subscription != null )
                {
                    title = CustomerSubscription.Subscription.Title;
                }

                return title;
            }
        }

        protected string Description
        {
            get
            {
                string description = string.Empty;
                if ( CustomerSubscription != null && CustomerSubscription.Subscription != null )
                {
                    description = CustomerSubscription.Subscription.Description;
                }

                return description;
            }
        }

        protected string ExpiryDate
        {
            get
            {
                string expiryDate = string.Empty;
                if ( CustomerSubscription != null )
                {
                    // Only a set expiry date is formatted through FormatProvider; a subscription
                    // without one shows an empty string.
                    if ( CustomerSubscription.ExpiryDate.HasValue )
                        expiryDate = FormatProvider.FormatDateTime( CustomerSubscription.ExpiryDate );
                }

                return expiryDate;
            }
        }

        protected string Status
        {
            get
            {
                string status;
                // Any subscription that is not active gets the pending label.
                if ( CustomerSubscription.IsActive )
                {
                    status = Config<UI>.Current.SubscriptionActive;
                }
                else
                {
                    status = Config<UI>.Current.SubscriptionPending;
                }
                
                return status;
            }
        }
    }
}
