/*
 * Serves a customer registration form that also signs the new customer in and prepares the basket
 * order. OnInit fills metadata and breadcrumbs, gives DetailsForm a blank Customer when it has
 * none, subscribes to its EntitySaved event and points the form's submit script at SaveButton's
 * postback. SaveButton leads to SaveHandler, which calls DetailsForm.Save. On a successful save
 * the handler signs the account in and stamps and saves its last login date. It then sends the
 * registration mails, copies profile, email and currency into the basket order, queues a success
 * message in the session and redirects to the order confirmation URL.
 */
using System;
using System.Collections.Generic;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.BLL.Security;
using norteNia.BLL.Web;
using norteNia.Core;
using norteNia.Core.Config.Constants;
using norteNia.Core.Utilities;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.Security.Config;
using Core.Web.Controls.Basket;
using Core.Web.Controls.Common;
using Core.Web.Controls.Customers;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Shopping;
using norteNia.DAL.Commands;
using Core.Web.Controls.Layout;
using Core.Web.Constants;
using Core.Web.Constants.UI;
using Core.Web.Objects.Payment;
using Core.Web.Objects.Utility;
using Core.DBO.Static;
using Core.Web.Objects.Web;

namespace Core.Web
{
    public partial class Authorization : BaseFrontPage, IBreadCrumbsPage
    {
        private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();
        private SiteSecurityArea securityArea = null;

        protected string SecurityArea
        {
            get
            {
                // The area is looked up from the full request URL and cached only when found. An
                // unmatched URL is looked up again on every access and yields an empty key.
                if (securityArea == null)
                {
                    securityArea = Config<SecurityConfig>.Current.GetArea(Request.Url.ToString());
                }
                return securityArea != null ? securityArea.Key : string.Empty;
            }
        }

        protected static bool IsCheckoutWithoutRegistrationEnabled
        {
            // The value is read from the site options on every access, and nothing is cached.
            get { return SiteOptionsCollection.Instance.CheckOption(SiteOptions.CheckoutWithoutRegistration); }
        }
        
        #region IBreadCrumbsPage Members

        public List<BreadCrumbsItem> Path
        {
            get { return path; }
        }

        #endregion

        #region • События страницы
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            FillMetadata();

            BuildSitePath();            

            // An entity the form already holds is kept; only an empty form gets a new Customer.
            if (DetailsForm.Entity == null)
            {
                DetailsForm.Entity = new Customer();
            }
            // Event subscriptions last only as long as this page instance, so the handler is
            // attached again on every request, postbacks included.
            DetailsForm.EntitySaved += DetailsFormEntitySaved;
            DetailsForm.SubmitScript = SaveButton.PostbackReference;

            InitializeButtonTitles();
        }
        #endregion

        #region • Обработчики событий формы
        protected void SaveHandler(object sender, EventArgs e)
        {
            DetailsForm.Save();
        }

        protected void ResetFields(object sender, EventArgs e)
        {
            DetailsForm.ClearForm();
        }
        #endregion

        #region • Обработчики кнопки GoogleCheckout
        protected void GoogleCheckoutHandler(object sender, EventArgs e)
        {
            GoogleCheckoutSender cs = new GoogleCheckoutSender();
            cs.SendRequest();
        }
        #endregion

        #region • Обработчики событий компонента формы
        private void DetailsFormEntitySaved(object sender, EntityActionEventArgs<Customer> e)
        {
            // A failed save does nothing here, so the form and its entity stay as they are.
            if (e.ActionResult.IsSuccess)
            {
                // Sign-in uses the area key resolved from this page's URL, which is empty when no
                // security area matches.
                SecurityController.SignIn(e.Item.Account, SecurityArea, false);

                UpdateLastLoginDate(e.Item.Account);

                CustomerMailer.RegistrationComplete(e.Item, e.Item.Account.Password);
                CustomerMailer.RegistrationCompleteAdmin(e.Item);
                BasketStorage.Instance.Order.CustomerProfile = e.Item.CustomerProfile;
                BasketStorage.Instance.Order.Email = e.Item.Account.Email;
                // Only a profile that has a currency overrides the order's currency; otherwise the
                // order keeps the one it already has.
                if (e.Item.CustomerProfile.Currency != null)
                {
                    BasketStorage.Instance.Order.Currency = e.Item.CustomerProfile.Currency;
                }

                ApplicationInstance.Instance.SessionActionResult.ActionResult = 
                    new ActionResultDescriptor(ActionResults.Success, Config<Messages>.Current.RegistrationSuccessMessage);

                // Clearing the entity makes the next OnInit start with a fresh Customer;
                // Response.Redirect then ends the request.
                DetailsForm.Entity = null;
                Response.Redirect(UrlBuilder.ConfirmOrderUrl);                   
            }
        }
        #endregion

        #region • Методы подготовки страницы
        private void BuildSitePath()
        {
            path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));
            path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.AuthorizationHeader)); 
        }

        private void FillMetadata()
        {
            Metadata.Title = Config<MetaDataConfig>.Current.AuthorizationTitle;

            Metadata.Name = Config<MetaDataConfig>.Current.AuthorizationHeader;
        }

        private static void UpdateLastLoginDate(Account account)
        {
            account.LastLoginDate = DateTimeUtility.Now;
            account.Save();
        }

        private void InitializeButtonTitles()
        {
            SaveButton.Title = Config<Core.Web.Constants.UI.UI>.Current.SaveButtonTitle;
            ResetButton.Title = Config<Core.Web.Constants.UI.UI>.Current.ResetFieldsButtonTitle;
        }
        #endregion
    }
}
