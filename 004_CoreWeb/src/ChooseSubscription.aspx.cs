/*
 * Serves the subscription-choice page. If subscribing on registration is off, it redirects home.
 * Otherwise it reads the subscription request held in session for the signed-in customer and picks
 * the message shown above the selection control. A customer already covered for the requested
 * resource gets a pending-subscription notice when one exists. Anyone else gets a
 * subscription-required notice, and the selection control is preset for that entity. This runs in
 * OnInit before base initialisation; OnLoad then fills metadata and a two-level breadcrumb path.
 */
using System;
using System.Collections.Generic;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;
using Core.DBO.Entity.Customers;
using Core.DBO.Service.Customers;
using Core.DBO.Service.Subscriptions;
using Core.DBO.Static;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Controls.Layout;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Security;
using Core.Web.Objects.Web;
using BaseFrontPage = Core.Web.Objects.Web.BaseFrontPage;

namespace Core.Web
{
    public partial class ChooseSubscription : BaseFrontPage, IBreadCrumbsPage, ICustomerPage
    {
        /// <summary>
        /// Cached account lookup, filled on the first read of CurrentCustomer.
        /// </summary>
        private Core.DBO.Entity.Customers.Customer currentCustomer;

        private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();

        protected Controls.Layout.BreadCrumbs BreadCrumbs;
        /// <summary>
        /// Text shown on the page; it keeps the configured explanation unless a session request
        /// leads to a pending or required notice.
        /// </summary>
        private string suggestions = Config<UI>.Current.SubscriptionsExplanation;
        protected UpdatePanel ChooseSubscriptionUpdatePanel;

        protected global::Core.Web.Controls.Customers.SubscriptionSelection SubscriptionSelectionControl;

        protected string Suggestions
        {
            get => suggestions;
            set => suggestions = value;
        }

        public List<BreadCrumbsItem> Path => path;

        #region ICustomerPage Members

        public Customer CurrentCustomer
        {
            get
            {
                // A null lookup result is not remembered, so an unmatched account repeats the
                // service call on every access.
                if (currentCustomer == null)
                    currentCustomer =
                        CustomerService.Instance.GetCustomerByAccount(norteNia.BLL.Security.SecurityController.CurrentUser);

                return currentCustomer;
            }
        }

        #endregion

        protected override void OnInit(EventArgs e)
        {
            // Response.Redirect with one argument ends the response, so nothing below runs when
            // the option is off.
            if (!SiteOptionsCollection.Instance.CheckOption(SiteOptions.SubscriptionOnRegistrationEnabled)) Response.Redirect(Objects.Utility.UrlBuilder.Home);

            if (CurrentCustomer != null) CheckCustomerForActiveSubscriptions(CurrentCustomer);

            base.OnInit(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            Metadata.Title = Config<MetaDataConfig>.Current.ChooseSubscriptionTitle;
            Metadata.Keywords = string.Empty;
            Metadata.Description = string.Empty;
            Metadata.Name = Config<MetaDataConfig>.Current.ChooseSubscriptionHeader;

            path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, Objects.Utility.UrlBuilder.Home));
            path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.ChooseSubscriptionHeader));
        }

        private void CheckCustomerForActiveSubscriptions(Customer customer)
        {
            // A missing or differently typed session value yields null, and the page then keeps
            // its default text.
            var request = Session[Config<SessionKeys>.Current.SubscriptionRequestSessionKey] as SubscriptionRequestDescription;

            if (request != null)
            {
                var hasActiveSubscription = CustomerSubscriptionsService.Instance.CustomerHasSubscriptionForResource(
                    customer, request.EntityType, request.EntityID);

                if (hasActiveSubscription)
                    InformCustomerAboutPengingSubscription(request);
                else
                    SuggestAppropriateSubscriptions(request);
            }
        }

        private static string GetEntityReference(SubscriptionRequestDescription subscriptionRequestDescription)
        {
            var entityReference = Config<UI>.Current.UnrecognizedEntityTypeTitle;

            // Both titles must be non-empty, else the unrecognised-type title is used; for type
            // title "Book" and title "Atlas" the template receives "book" and "Atlas".
            if (!string.IsNullOrEmpty(subscriptionRequestDescription.EntityTitle) &&
                !string.IsNullOrEmpty(subscriptionRequestDescription.EntityTypeTitle))
                entityReference = string.Format(Config<UI>.Current.SubscriptionsEntityTitleTemplate,
                    subscriptionRequestDescription.EntityTypeTitle.ToLower(), subscriptionRequestDescription.EntityTitle);

            return entityReference;
        }

        private void InformCustomerAboutPengingSubscription(SubscriptionRequestDescription request)
        {
            var pendingSubscription = SubscriptionsService.Instance.GetPendingSubscription(CurrentCustomer,
                request.EntityType, request.EntityID);

            // With no pending subscription found, the default explanation stays even though the
            // customer already has access.
            if (pendingSubscription != null)
            {
                var entityReference = GetEntityReference(request);
                Suggestions = string.Format(Config<Messages>.Current.SubscriptionIsPendingTemplate,
                    pendingSubscription.Title, entityReference);
            }
        }

        private void SuggestAppropriateSubscriptions(SubscriptionRequestDescription request)
        {
            var entityReference = GetEntityReference(request);
            Suggestions = string.Format(Config<Messages>.Current.SubscriptionRequiredTemplate, entityReference);

            // Presets the selection control with whether a subscription exists for the requested
            // entity type and ID.
            SubscriptionSelectionControl.DefaultConditionOnSubscription =
                SubscriptionsService.Instance.SubscriptionIsForEntity(request.EntityType, request.EntityID);
        }
    }
}
