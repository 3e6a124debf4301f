/*
 * Guards subscription-only categories, products and content pages. Each public Validate method
 * throws on a null context, redirects to the error page for a null entity, and does nothing unless
 * the entity is flagged SubscriptionOnly. For flagged entities it finds the logged-in customer and
 * asks CustomerSubscriptionsService whether a matching subscription exists. If none does, it
 * stores the request in session and redirects to the subscription choice page.
 * Response.Redirect(string) ends the request by throwing ThreadAbortException, so code after a
 * redirect call runs only when no redirect happened.
 */
using System;

using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Content;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Products;
using Core.DBO.Service.Customers;
using Core.DBO.Service.Subscriptions;

using norteNia.BLL.Security;
using norteNia.Core;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;

using Core.Web.Constants.UI;
using Core.Web.Constants;

namespace Core.Web.Objects.Security
{
    public class SubscriptionSecurityChecker
    {
        /// <summary>
        /// Created lazily by Instance and then shared by every caller.
        /// </summary>
        static SubscriptionSecurityChecker instance;

        private static readonly object syncRoot = new object();
       
        public static SubscriptionSecurityChecker Instance
        {
            get
            {
                // The lock is taken on every read, not only on first creation, so only one
                // instance is ever built.
                lock (syncRoot)
                {
                    if (instance == null)
                        instance = new SubscriptionSecurityChecker();

                    return instance;
                }
            }
        }

        /// <summary>
        /// Protected, so outside code goes through Instance while subclasses can still be
        /// constructed.
        /// </summary>
        protected SubscriptionSecurityChecker() { }

        #region Category Request
        /// <summary>
        /// Validates the category request.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="context">The context.</param>
        public void ValidateCategoryRequest(Category category, System.Web.HttpContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            // A missing category sends the visitor to the error page instead of on to the checks.
            if (category == null)
            {
                context.Response.Redirect(Core.Web.Objects.Utility.UrlBuilder.ErrorUrl);
                return;
            }

            // Categories not flagged SubscriptionOnly pass without any user or subscription
            // lookup.
            if (category.SubscriptionOnly)
                ProcessSubscriptionOnlyCategoryRequest(category, context);
        }

        /// <summary>
        /// Processes the subscription only category request.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="context">The context.</param>
        private static void ProcessSubscriptionOnlyCategoryRequest(Category category, System.Web.HttpContext context)
        {
            NorteNiaHttpApplication applicationInstance = context.ApplicationInstance as NorteNiaHttpApplication;
            // The session messages set later need a NorteNiaHttpApplication, so any other
            // application type goes to the error page.
            if (applicationInstance == null)
                context.Response.Redirect(Core.Web.Objects.Utility.UrlBuilder.ErrorUrl);

            // Sends anonymous visitors, and accounts with no customer record, to the login page
            // before any subscription is checked.
            Customer customer = GetCurrentCustomer(context, applicationInstance);
            // Without a subscription for this category, the visitor is prompted to pay for the
            // category itself.
            if (!CustomerSubscriptionsService.Instance.CustomerHasSubscriptionForCategory(customer, category))
                PromptPaymentForSubscription(context, applicationInstance, category);
        }
        #endregion

        #region Product Request
        /// <summary>
        /// Validates the product request.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="category">The category.</param>
        /// <param name="context">The context.</param>
        public void ValidateProductRequest(Product product, Category category, System.Web.HttpContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            if (product == null)
            {
                context.Response.Redirect(Core.Web.Objects.Utility.UrlBuilder.ErrorUrl);
                return;
            }

            // Only products flagged SubscriptionOnly go on to the subscription checks.
            if (product.SubscriptionOnly)
                ProcessSubscriptionOnlyProductRequest(product, category, context);
        }

        /// <summary>
        /// Processes the subscription only product request.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <param name="category">The category.</param>
        /// <param name="context">The context.</param>
        private static void ProcessSubscriptionOnlyProductRequest(Product product, Category category, System.Web.HttpContext context)
        {
            NorteNiaHttpApplication applicationInstance = context.ApplicationInstance as NorteNiaHttpApplication;
            if (applicationInstance == null)
                context.Response.Redirect(Core.Web.Objects.Utility.UrlBuilder.ErrorUrl);

            Customer customer = GetCurrentCustomer(context, applicationInstance);

            // Access is granted by the first of three checks that succeeds: a subscription for the
            // product, one for the category it was reached through, or the service's
            // product-category check.
            if (CustomerSubscriptionsService.Instance.CustomerHasSubscriptionForProduct(customer, product))
                return;

            // The category passed in may be null, in which case this check is skipped.
            if (category != null && CustomerSubscriptionsService.Instance.CustomerHasSubscriptionForCategory(customer, category))
                return;

            if (CustomerSubscriptionsService.Instance.CustomerHasSubscriptionForProductCategory(customer, product))
                return;

            // No check matched, so the payment prompt names the product rather than any category.
            PromptPaymentForSubscription(context, applicationInstance, product);
        }
        #endregion

        #region ContentPage Request
        /// <summary>
        /// Validates the content page request.
        /// </summary>
        /// <param name="contentPage">The content page.</param>
        /// <param name="context">The context.</param>
        public void ValidateContentPageRequest(ContentPage contentPage, System.Web.HttpContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            if (contentPage == null)
            {
                context.Response.Redirect(Core.Web.Objects.Utility.UrlBuilder.ErrorUrl);
                return;
            }

            // Content pages have a single check: a subscription for that page.
            if (contentPage.SubscriptionOnly)
                ProcessSubscriptionOnlyContentPageRequest(contentPage, context);
        }

        /// <summary>
        /// Processes the subscription only content page request.
        /// </summary>
        /// <param name="contentPage">The content page.</param>
        /// <param name="context">The context.</param>
        private static void ProcessSubscriptionOnlyContentPageRequest(ContentPage contentPage, System.Web.HttpContext context)
        {
            NorteNiaHttpApplication applicationInstance = context.ApplicationInstance as NorteNiaHttpApplication;
            if (applicationInstance == null)
                context.Response.Redirect(Core.Web.Objects.Utility.UrlBuilder.ErrorUrl);

            Customer customer = GetCurrentCustomer(context, applicationInstance);
            if (!CustomerSubscriptionsService.Instance.CustomerHasSubscriptionForContentPage(customer, contentPage))
                PromptPaymentForSubscription(context, applicationInstance, contentPage);
        }
        #endregion

        /// <summary>
        /// Gets the current customer.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="applicationInstance">The application instance.</param>
        /// <returns></returns>
        private static Customer GetCurrentCustomer(System.Web.HttpContext context, NorteNiaHttpApplication applicationInstance)
        {
            ISystemUser currentUser = SecurityController.CurrentUser;

            // An anonymous visitor is sent to log in, with a message saying a login is needed for
            // subscriptions.
            if (currentUser == null)
                PromptLoginForSubscription(context, applicationInstance);

            // This branch runs only for a known user, because the redirect above ends the request
            // otherwise.
            if (currentUser != null)
            {
                Customer customer = CustomerService.Instance.GetCustomerByAccount(currentUser);
                // An account that has no customer record is also sent to the login page.
                if (customer == null)
                    PromptLoginForSubscription(context, applicationInstance);

                return customer;
            }

            return null;
        }

        /// <summary>
        /// Redirects user to the login page with corresponding message.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="applicationInstance">The application instance.</param>
        private static void PromptLoginForSubscription(System.Web.HttpContext context, NorteNiaHttpApplication applicationInstance)
        {
            // The message is stored on the application's session action result before the
            // redirect, because Redirect ends the request.
            applicationInstance.SessionActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Information, Config<Core.Web.Constants.UI.Messages>.Current.LoginForSubscriptionRequiredMessage);
            // The login URL is built from the full current request URL.
            context.Response.Redirect(Core.Web.Objects.Utility.UrlBuilder.GetLoginUrl(context.Request.Url.ToString()));
        }

        /// <summary>
        /// Redirects user to the subscriptions page where user can subscribe for the specified entity with corresponding message.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="applicationInstance">The application instance.</param>
        /// <param name="entityForSubscription">The entity for subscription.</param>
        private static void PromptPaymentForSubscription(System.Web.HttpContext context, NorteNiaHttpApplication applicationInstance, IBusinessObject entityForSubscription)
        {
            // The entity's key is carried into the session request, so an entity without one is
            // rejected with ArgumentException before anything is stored.
            if (!entityForSubscription.PrimaryKeyValue.HasValue)
                throw new ArgumentException("EntityForSubscription should have a primary key assigned", "entityForSubscription");

            // Both titles stay empty when the entity is not a Product, Category or ContentPage.
            // GetType() is compared exactly, so a subclass of any of these matches no block
            // either.
            string entityTypeTitle = string.Empty;
            string entityTitle = string.Empty;

            // checking types
            if (entityForSubscription.GetType() == typeof(Product))
            {
                entityTypeTitle = Config<Constants.UI.UI>.Current.ProductEntityTypeTitle;
                Product product = entityForSubscription as Product;
                if (product != null)
                    entityTitle = product.Title;
            }

            if (entityForSubscription.GetType() == typeof(Category))
            {
                entityTypeTitle = Config<Constants.UI.UI>.Current.CategoryEntityTypeTitle;
                Category category = entityForSubscription as Category;
                if (category != null)
                    entityTitle = category.Title;
            }

            if (entityForSubscription.GetType() == typeof(ContentPage))
            {
                entityTypeTitle = Config<Constants.UI.UI>.Current.ContentPageEntityTypeTitle;
                ContentPage contentPage = entityForSubscription as ContentPage;
                if (contentPage != null)
                    entityTitle = contentPage.Title;
            }

            // EntityType holds the runtime type of the entity, and EntityID holds the primary key
            // checked above.
            SubscriptionRequestDescription subscriptionRequest =
                new SubscriptionRequestDescription() 
                { 
                    EntityType = entityForSubscription.GetType(), 
                    EntityID = entityForSubscription.PrimaryKeyValue.Value,
                    EntityTypeTitle = entityTypeTitle,
                    EntityTitle = entityTitle
                };

            // The description is written to session under the configured key before the redirect,
            // because Redirect ends the request.
            context.Session[Config<SessionKeys>.Current.SubscriptionRequestSessionKey] = subscriptionRequest;

            applicationInstance.SessionActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Information, Config<Core.Web.Constants.UI.Messages>.Current.SubscriptionRequiredMessage);
            // The visitor lands on the subscription choice page, where the stored description and
            // message are available in session.
            context.Response.Redirect(Core.Web.Objects.Utility.UrlBuilder.ChooseSubscriptionUrl);
        }
    }
}
