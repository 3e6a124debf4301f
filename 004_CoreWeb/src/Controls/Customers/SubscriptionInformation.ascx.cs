/*
 * Lists the current customer's active and then pending subscriptions inside a collapsible block.
 * The customer comes from the hosting page when that page implements ICustomerPage; otherwise
 * there is none, and no items are added. For each subscription, an item control is loaded from a
 * fixed path, given that subscription and appended to the content container. The block's Visible
 * is set to true as soon as one item is added.
 */
using System;
using norteNia.Core.Config.Constants;
using Core.Web.Controls.Common;
using Core.DBO.Entity.Customers;
using Core.DBO.Service.Subscriptions;
using Core.DBO.Config.Customers;
using System.Web.UI.HtmlControls;
using Core.Web.Objects.Presentation;

namespace Core.Web.Controls.Customers
{
    public partial class SubscriptionInformation : System.Web.UI.UserControl
    {
        private const string SubscriptionInfoControlPath = "~/Controls/Customers/SubscriptionInformationItem.ascx";

        public Customer CurrentCustomer
        {
            get
            {
                // Null when the page does not implement ICustomerPage.
                Customer customer = null;
                ICustomerPage customerPage = Page as ICustomerPage;
                if ( customerPage != null )
                {
                    customer = customerPage.CurrentCustomer;
                }

                return customer;
            }
        }

        protected override void OnInit( EventArgs e )
        {
            base.OnInit( e );
            // The block title is set during init, before the items are added in OnLoad.
            InitializeBlockTitles();
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );
            if ( CurrentCustomer != null )
            {
                // Active subscriptions are added before pending ones, so they appear first.
                foreach (var customerSubscription in CustomerSubscriptionsService.Instance.GetActiveSubscriptions( CurrentCustomer ))
                {
                    SubscriptionsBlock.Visible = true;
                    var subscription = LoadControl( SubscriptionInfoControlPath ) as SubscriptionInformationItem;
                    subscription.CustomerSubscription = customerSubscription;
                    ContentDiv.Controls.Add( subscription );
                }

                foreach (var customerSubscription in CustomerSubscriptionsService.Instance.GetPendingSubscriptions( CurrentCustomer ))
                {
                    SubscriptionsBlock.Visible = true;
                    var subscription = LoadControl( SubscriptionInfoControlPath ) as SubscriptionInformationItem;
                    subscription.CustomerSubscription = customerSubscription;
                    ContentDiv.Controls.Add( subscription );
                }
            }
        }

        private void InitializeBlockTitles()
        {
            SubscriptionsBlock.Title = Config<CustomerConfig>.Current.SubscriptionsBlock;
        }
    }
}
