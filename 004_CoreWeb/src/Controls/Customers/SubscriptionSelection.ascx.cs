/*
 * Lets a customer pick a subscription and one of its offers from two linked drop-downs, then adds
 * the chosen offer to the basket and redirects to payment method selection. OnInit creates the
 * editor's PaymentOrder entity, limits the subscription list to subscriptions that have at least
 * one offer, and sets both lists to post back on change. Picking a subscription narrows the offer
 * list to it. Picking an offer loads it into currentSubscriptionOffer and moves the subscription
 * list to that offer's subscription. The offer display properties read that field, so they return
 * empty text on any request where no offer change was handled.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Core.Web.Objects.Controls;
using norteNia.BLL.Controls;

using norteNia.Core.Config.Constants;
using norteNia.Core.Extension;

using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using Core.DBO.Service.Subscriptions;
using Core.DBO.Entity.Orders;
using Core.DBO.Entity.Subscriptions;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries;
using Core.DBO.Entity.Customers;
using Core.Web.Constants.UI;

namespace Core.Web.Controls.Customers
{
	public partial class SubscriptionSelection : BeanEditorControl<PaymentOrder>
	{
		/// <summary>
		/// Set only by the offer-change handler; as a plain field it starts null on each request.
		/// </summary>
		SubscriptionOffer currentSubscriptionOffer;
		ICriterion defaultConditionOnSubscription;

		/// <summary>
		/// Null when the hosting page does not implement ICustomerPage, and that null goes to the
		/// basket unchanged in SaveHandler.
		/// </summary>
		public Customer CurrentCustomer
		{
			get
			{
				Customer customer = null;
				var customerPage = Page as Objects.Presentation.ICustomerPage;
				if (customerPage != null)
				{
					customer = customerPage.CurrentCustomer;
				}

				return customer;
			}
		}
        protected string CurrentSubscriptionDescription
        {
            get
            {
			    // Resolved from the list's selected value on every read; returns empty text when
			    // no subscription matches.
			    Subscription subscription = Factory<Subscription>.Current.GetByID(SubscriptionField.SelectedValue);
			    if (subscription != null)
			    {
				    return subscription.Description;
			    }
                return string.Empty;
            }
        }
        protected string CurrentSubscriptionOfferPrice
        {
            get
            {
                string offerPrice = string.Empty;
                if (currentSubscriptionOffer != null)
                {
                    // The price is formatted in the user's currency before it is placed into the
                    // price template.
                    offerPrice = string.Format(UI.Current.SubscriptionPriceTemplate, Currency.UserMoney(currentSubscriptionOffer.Price));
                }

                return offerPrice;
            }
        }
        protected string CurrentSubscriptionOfferDuration
        {
            get
            {
                string offerDuration = string.Empty;
                if (currentSubscriptionOffer != null)
                {
                    offerDuration = string.Format(UI.Current.SubscriptionDurationTemplate, currentSubscriptionOffer.Length);
                }

                return offerDuration;
            }
        }
        protected string CurrentSubscriptionOfferDescription
        {
			get
			{
				string offerDescription = string.Empty;
				if (currentSubscriptionOffer != null)
				{
					offerDescription = currentSubscriptionOffer.Description;
				}

				return offerDescription;
			}
        }
		public ICriterion DefaultConditionOnSubscription
		{
			get
			{
				return defaultConditionOnSubscription;
			}
			// Replaces the has-offers condition that OnInit puts on the subscription list, and
			// derives the offer list's condition from the same criterion through the subscriptions
			// service, so both lists filter alike.
			set
			{
				defaultConditionOnSubscription = value;
				SubscriptionField.Condition = defaultConditionOnSubscription;
				SubscriptionOfferField.Condition = SubscriptionsService.Instance.SubscriptionOfferIsForSubscriptions(defaultConditionOnSubscription);
			}
		}

        protected override void OnInit(EventArgs e)
        {
            Entity = new PaymentOrder();
            base.OnInit(e);
            
            this.SubscriptionField.Factory = Factory<Subscription>.Current;
            this.SubscriptionField.TextField = "Title";
            this.SubscriptionField.OrderField = "Title";

            // This is a correlated subquery: offers whose Subscription.SubscriptionID equals the
            // outer subscription's SubscriptionID. Wrapping it in Exists hides subscriptions that
            // have no offers.
            SelectQuery subscriptionOfferSubquery = new SelectQuery(true);
            subscriptionOfferSubquery.Mapping = EntityInfo<SubscriptionOffer>.Current;
            subscriptionOfferSubquery.Where = Expression.Equal("Subscription.SubscriptionID", new Property("SubscriptionID", EntityInfo<Subscription>.Current));

            SubscriptionField.Condition = Expression.Exists(subscriptionOfferSubquery);

            this.SubscriptionOfferField.Factory = Factory<SubscriptionOffer>.Current;
            this.SubscriptionOfferField.TextField = "Product.Title";
            this.SubscriptionOfferField.OrderField = "Product.Title";

            this.InitializeDropDownFilter();
            this.InitializeUI();

            ActionResultView.ActionResultSource = ApplicationInstance.SessionActionResult;
        }

		/// <summary>
		/// An empty selection changes nothing. Otherwise an equality on the chosen subscription is
		/// ANDed onto any condition the offer list already has, for example one from
		/// DefaultConditionOnSubscription, rather than replacing it. Then the list is rebound and
		/// both update panels are refreshed.
		/// </summary>
		private void SubscriptionSelectedIndexChanged(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(SubscriptionField.SelectedValue))
			{
				CompareExpression subscriptionIDCondition = Expression.Equal("Subscription.SubscriptionID", SubscriptionField.SelectedValue);

				if (SubscriptionOfferField.Condition == null)
				{
					SubscriptionOfferField.Condition = subscriptionIDCondition;
				}
				else
				{
					SubscriptionOfferField.Condition = SubscriptionOfferField.Condition.And(subscriptionIDCondition);
				}
				// Rebinding is what makes the offer list reload with the new filter.
				SubscriptionOfferField.ForceDataBind();

				SubscriptionOfferUpdatePanel.Update();
		        SubscriptionUpdatePanel.Update();
			}
		}
		/// <summary>
		/// Keeps the subscription list consistent with the chosen offer. For example, if the offer
		/// belongs to subscription 7 while the list shows 4 or nothing, the list is set to 7 and
		/// the subscription handler reruns, so the offers are refiltered by SubscriptionID 7.
		/// </summary>
		private void SubscriptionOfferSelectedIndexChanged(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(SubscriptionOfferField.SelectedValue))
			{
				currentSubscriptionOffer = Factory<SubscriptionOffer>.Current.GetByID(SubscriptionOfferField.SelectedValue);
			}

            // With an empty selection the field stays null, so the sync is skipped but the offer
            // panel still refreshes.
            if (currentSubscriptionOffer != null)
            {
                Subscription subscription = SubscriptionField.PropertyValue as Subscription;
                if (subscription != null)
                {
                    if (subscription.SubscriptionID != currentSubscriptionOffer.Subscription.SubscriptionID)
                    {
                        SubscriptionField.PropertyValue = currentSubscriptionOffer.Subscription;
                        SubscriptionSelectedIndexChanged(sender, e);
                    }
                }
                else
                {
                    SubscriptionField.PropertyValue = currentSubscriptionOffer.Subscription;
                    SubscriptionSelectedIndexChanged(sender, e);
                }
            }

			SubscriptionOfferUpdatePanel.Update();
		}

        /// <summary>
        /// Invalid input falls through without redirecting, so the page shows the validators'
        /// messages. An offer id that no longer resolves raises HTTP 404 instead of silently adding
        /// nothing.
        /// </summary>
        protected void SaveHandler(object sender, EventArgs e)
        {
            Validate();
            if (IsValid)
            {
				SubscriptionOffer offer = Factory<SubscriptionOffer>.Current.GetByID(SubscriptionOfferField.SelectedValue);
				if (offer == null)
				{
					throw new HttpException(404,
						string.Format("Subscription offer can not be found (offerID = {0}).", SubscriptionOfferField.SelectedValue));
				}

				Objects.Shopping.BasketStorage.Instance.AddSubscriptionOffer(offer, CurrentCustomer);

                Response.Redirect(Objects.Utility.UrlBuilder.GetSelectPaymentMethodUrl());
            }
        }
        protected void CancelHandler(object sender, EventArgs e)
        {
            Response.Redirect(Objects.Utility.UrlBuilder.Home);
        }

        /// <summary>
        /// AutoPostBack makes each selection change post back at once, so the handlers above run on
        /// every pick.
        /// </summary>
        private void InitializeDropDownFilter()
        {
            SubscriptionField.SelectedIndexChanged += SubscriptionSelectedIndexChanged;
			SubscriptionField.AutoPostBack = true;

			SubscriptionOfferField.SelectedIndexChanged += SubscriptionOfferSelectedIndexChanged;
			SubscriptionOfferField.AutoPostBack = true;
        }
        /// <summary>
        /// Labels come from the subscription and offer configs' field strings. The same strings,
        /// with their Article() result, fill the required-selection error messages.
        /// </summary>
        private void InitializeUI()
        {
            string subscription = Config<Core.DBO.Config.Subscriptions.SubscriptionConfig>.Current.FieldStrings
                                                              ["Subscription"];
            string subscriptionOffer = Config<Core.DBO.Config.Subscriptions.SubscriptionOfferConfig>.Current.FieldStrings
                                                              ["SubscriptionOffer"];

            this.SubscriptionField.Template.DisplayName = subscription;
            this.SubscriptionOfferField.Template.DisplayName = subscriptionOffer;

            SaveButton.Title = Config<UI>.Current.ContitnueButtonTitle;
            CancelButton.Title = Config<UI>.Current.CancelButtonTitle;

            this.SubscriptionField.ErrorMessage = string.Format(messages.RequiredSelectMessageTemplate, subscription.Article(), subscription);
            this.SubscriptionOfferField.ErrorMessage = string.Format(messages.RequiredSelectMessageTemplate, subscriptionOffer.Article(), subscriptionOffer);
        }
	}
}
