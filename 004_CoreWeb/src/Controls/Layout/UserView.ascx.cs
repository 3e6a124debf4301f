/*
 * Shows the signed-in user's status. The customer is loaded lazily from the current security user
 * and cached, its profile name is formatted, and the wish list size is counted during pre-render.
 * Logging out signs out of the area resolved from the request URL and redirects home, but only on
 * pages implementing IPermissionPage.
 */
using System;
using System.Web.UI.WebControls;
using norteNia.BLL.Security;
using norteNia.Core;
using norteNia.Core.Config.Constants;
using Core.Web.Constants.UI;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Utility;
using Core.DBO.Entity.Customers;
using Core.DBO.Service.Customers;
using Core.DBO.Entity.Security.Config;
using Core.DBO.Service.WishList;

namespace Core.Web.Controls.Layout
{
    /// <summary>
    /// UserStatus page.
    /// </summary>
    public class UserView : Core.Web.Objects.Controls.FrontControl
    {
        private SiteSecurityArea securityArea;
        private string customerName;
        private int wishListSize;
        private Customer currentCustomer;
        protected Core.Web.Controls.Common.SpanButton LogoutButton;
        /// <summary>
        /// Uses the same lookup as the login section: it is cached after the first match, repeated
        /// while no area matches, and empty when none does.
        /// </summary>
        protected string SecurityArea
        {
            get
            {
                if (this.securityArea == null)
                {
                    this.securityArea = Config<SecurityConfig>.Current.GetArea(Request.Url.ToString());
                }

                return this.securityArea != null ? this.securityArea.Key : string.Empty;
            }
        }

        public Customer CurrentCustomer
        {
            get
            {
                // A null result is not cached, so the service is queried again on each read while
                // a user is signed in but has no customer.
                if (currentCustomer == null && SecurityController.CurrentUser != null)
                {
                    currentCustomer = CustomerService.Instance.GetCustomerByAccount(SecurityController.CurrentUser);
                }

                return currentCustomer;
            }
        }

        public string CustomerName
        {
            get
            {
                // Returns an empty string unless a customer is logged in and found. Once loaded,
                // the name is reused.
                if (string.IsNullOrEmpty(this.customerName) && CustomerService.Instance.IsCustomerLoggedIn(true) && (CurrentCustomer != null))
                {
                    this.customerName = CurrentCustomer.CustomerProfile.Name;
                }

                return this.customerName != null ? norteNia.Core.Utilities.TextUtility.FormatText(this.customerName) : string.Empty;
            }
        }

        protected int WishListSize
        {
            // Stays zero until OnPreRender runs, and remains zero when there is no current
            // customer.
            get { return this.wishListSize; }
        }

        protected void LogoutHandler(object sender, EventArgs e)
        {
            SecurityController.SignOut(this.SecurityArea);
            // On other pages the user stays on the current page after signing out.
            if (this.Page is IPermissionPage)
            {
                Response.Redirect(UrlBuilder.Home);
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.InitializeButtons();
        }

        protected override void OnPreRender(EventArgs e)
        {
            if (CurrentCustomer != null)
            {
                this.wishListSize = WishItemService.Instance.GetWishListSize(CurrentCustomer);
            }
        }

        private void InitializeButtons()
        {
            this.LogoutButton.Title = Config<UI>.Current.LogoutButtonTitle;
            this.LogoutButton.Confirmation = Config<UI>.Current.LogoutConfirmationMessage;
        }
    }
}
