/*
 * Code-behind for a customer registration page. OnInit fills the metadata and breadcrumbs, gives
 * the details form an empty Customer when it has none, and hooks the form's save event;
 * SaveHandler and ResetFields call the form's Save and ClearForm. After a successful save the
 * customer is signed in to the security area matched by the request URL and the login date is
 * stored. Registration mails then go to the customer and to the admin, a success message is set in
 * the session result, and the browser is sent to the return URL if it is local, otherwise to the
 * home page.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Controls;
using norteNia.BLL.Utilities;
using norteNia.BLL.Web;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Service.Security;
using Core.Web.Constants;
using Core.Web.Controls.Common;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Security;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using Controls = Core.Web.Controls;
using Core.DBO.Entity.Security;
using norteNia.BLL.Security;
using Core.Web.Constants.UI;
using Core.DBO.Entity.Customers;



namespace Core.Web
{
    public class Login : BaseFrontPage, IBreadCrumbsPage
    {

        #region Fields

        protected Core.Web.Controls.Layout.BreadCrumbs BreadCrumbs;
        protected norteNia.BLL.Ajax.UpdatePanel DetailsUpdatePanel;
        protected Core.Web.Controls.Customers.CustomerDetailsForm DetailsForm;
        protected Core.Web.Controls.Common.SpanButton SaveButton;
        protected Core.Web.Controls.Common.SpanButton ResetButton;

        #endregion

        #region Properties

        private Core.DBO.Entity.Security.Config.SiteSecurityArea securityArea;
        /// <summary>
        /// Looked up from the security config by the request URL and cached once found. When no
        /// area matches, the empty string is returned and passed to SignIn as it is.
        /// </summary>
        protected string SecurityArea
        {
            get
            {
                if (securityArea == null)
                {
                    securityArea = Config<DBO.Entity.Security.Config.SecurityConfig>.Current.GetArea(Request.Url.ToString());
                }

                if (securityArea != null)
                {
                    return securityArea.Key;
                }

                return string.Empty;
            }
        }


        List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();
        public List<BreadCrumbsItem> Path
        {
            get { return path; }
        }

        #endregion

        #region Page Events

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            FillMetadata();
            BuildSitePath();

            if (DetailsForm.Entity == null)
            {
                DetailsForm.Entity = new Customer();
            }

            DetailsForm.EntitySaved += new EventHandler<norteNia.DAL.Commands.EntityActionEventArgs<DBO.Entity.Customers.Customer>>(DetailsForm_EntitySaved);
            // The form's submit script is the Save button's postback reference, so submitting the
            // form acts like pressing Save.
            DetailsForm.SubmitScript = SaveButton.PostbackReference;
            InitButtonTitles();

        }

        #endregion

        #region Buttons Handlers

        protected void SaveHandler(object sender, EventArgs e)
        {
            DetailsForm.Save();
        }

        protected void ResetFields(object sender, EventArgs e)
        {
            DetailsForm.ClearForm();
        }

        #endregion

        #region Details

        void  DetailsForm_EntitySaved(object sender, norteNia.DAL.Commands.EntityActionEventArgs<DBO.Entity.Customers.Customer> e)
        {

            // Nothing happens here when the save fails.
            if (e.ActionResult.IsSuccess)
            {
                SecurityController.SignIn(e.Item.Account, SecurityArea, false);

                UpdateLastLoginDate(e.Item.Account);

                Objects.Shopping.CustomerMailer.RegistrationComplete(e.Item, e.Item.Account.Password);
                Objects.Shopping.CustomerMailer.RegistrationCompleteAdmin(e.Item);

                ApplicationInstance.Instance.SessionActionResult.ActionResult =
                new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Success, Config<Constants.UI.Messages>.Current.RegistrationSuccessMessage);

                DetailsForm.Entity = null;

                // The return URL comes from the query string. A missing parameter gives an empty
                // string, which IsLocalUrl rejects, so the user goes to the home page.
                string returnUrl = RequestParamParser.InGet(Config<norteNia.BLL.Constants.UrlConstants>.Current.ReturnUrlParameterName, string.Empty);
                Response.Redirect(IsLocalUrl(returnUrl) ? returnUrl : UrlBuilder.Home);
            }            

        }

        #endregion

        #region Private Methods

        
        void BuildSitePath()
        {
            path.Add(new BreadCrumbsItem(
                         ContentPageManager.Default.Header, UrlBuilder.Home));
            path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.AuthorizationHeader));
        }

        void FillMetadata()
        {
            Metadata.Title = Config<MetaDataConfig>.Current.AuthorizationTitle;
            Metadata.Name = Config<MetaDataConfig>.Current.AuthorizationHeader;
        }

        static void UpdateLastLoginDate(DBO.Entity.Security.Account account)
        {
            account.LastLoginDate = norteNia.Core.Utilities.DateTimeUtility.Now;
            account.Save();
        }

        /// <summary>
        /// Accepts only URLs that stay on this site. Empty strings and strings starting with "//",
        /// "/\" or "\" are refused first, because browsers can read them as links to another host.
        /// Relative URLs pass. Absolute URLs must use http or https and have the request's host,
        /// compared case-insensitively.
        /// </summary>
        private bool IsLocalUrl(string url)
        {
            if (string.IsNullOrEmpty(url) || url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
            {
                return false;
            }

            Uri uri;
            if (!Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out uri))
            {
                return false;
            }

            // Relative paths stay on this site (under Mono "/Basket.aspx" parses as an absolute
            // file: URI).
            if (!uri.IsAbsoluteUri || url.StartsWith("/"))
            {
                return true;
            }

            return (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                && string.Equals(uri.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
        }

        private void InitButtonTitles()
        {
            SaveButton.Title = Config<Constants.UI.UI>.Current.SaveButtonTitle;
            ResetButton.Title = Config<Constants.UI.UI>.Current.ResetFieldsButtonTitle;
        }
        #endregion   
    }
}
