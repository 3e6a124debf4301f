/*
 * Code-behind for the page where a signed-in customer edits their own profile. On the first load,
 * OnInit looks up the customer for the current account and hands it to DetailsForm. On every
 * request it rebuilds the breadcrumbs and metadata, subscribes to the form's EntitySaved event and
 * binds the popup result view to the session action result. Saving runs from SaveHandler through
 * DetailsForm.Save to DetailsForm_EntitySaved. On success that handler signs the user out and back
 * in, stamps the last login date, sends both profile-changed mails and stores a success message in
 * the session for the result view.
 */
using System;

using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.Security.Config;
using Core.DBO.Service.Customers;
using Core.Web.Objects.Presentation;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using Core.Web.Constants.UI;

using norteNia.BLL.Web;
using norteNia.Core.Utilities;
using norteNia.DAL.Commands;
using Core.DBO.Service.Security;
using norteNia.BLL.Security;
using norteNia.Core.Config.Constants;
using System.Collections.Generic;
using norteNia.BLL.Controls;
using Core.Web.Objects.Presentation;

namespace Core.Web
{
	public partial class Profile : BaseFrontPage, IBreadCrumbsPage, IPermissionPage, ICustomerPage
	{
        private SiteSecurityArea securityArea;
        private Customer currentCustomer;

        /// <summary>
        /// Breadcrumb trail exposed through IBreadCrumbsPage; ASP.NET creates a new page instance
        /// per request, so BuildSitePath's appends start from an empty list each time.
        /// </summary>
        private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();
        /// <summary>
        /// Permission data for IPermissionPage, tying this page to the front-end module.
        /// </summary>
        private readonly PermissionDescriptor permissionDescriptorInfo = new PermissionDescriptor()
        {
            ModuleID = (int)DBO.Static.Modules.FrontEnd
        };

        #region Properties

        /// <summary>
        /// Returns the key of the security area matched to the full request URL, or an empty string
        /// when none matches; a null lookup is not cached, so it is retried on every read.
        /// </summary>
        protected string SecurityArea
        {
            get
            {
                if (this.securityArea == null)
                {
                    this.securityArea = Config<SecurityConfig>.Current.GetArea(this.Request.Url.ToString());
                }
                string res = String.Empty;
                if (this.securityArea != null)
                {
                    res = this.securityArea.Key;
                }

                return res;
            }
        }

        /// <summary>
        /// Lazily loads the customer bound to SecurityController.CurrentUser and caches it for this
        /// page instance; while the lookup returns null, each read repeats it and returns null.
        /// </summary>
        public Customer CurrentCustomer
        {
            get
            {
                if (this.currentCustomer == null)
                {
                    this.currentCustomer = CustomerService.Instance.GetCustomerByAccount(SecurityController.CurrentUser);
                }
                return currentCustomer;
            }
        }

        #endregion

        #region IBreadCrumbsPage Members

        public List<BreadCrumbsItem> Path
        {
            get { return this.path; }
        }

        #endregion

        #region IPermissionPage Members

        public PermissionDescriptor PermissionDescriptorInfo
        {
            get { return this.permissionDescriptorInfo; }
        }

        #endregion

		#region EventHandlers

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			BuildSitePath();
			FillMetadata();
			// The form gets the stored customer only on the first load, and gets no entity if none
			// is found; a postback does not reassign it.
			if (!IsPostBack)
			{				
				if (CurrentCustomer != null)
				{
					DetailsForm.Entity = CurrentCustomer;
				}
			}
            // Subscribed on every request, postbacks included, because event subscriptions are not
            // kept between requests; without it a save on postback would never reach
            // DetailsForm_EntitySaved.
            DetailsForm.EntitySaved += new EventHandler<EntityActionEventArgs<Customer>>(DetailsForm_EntitySaved);
            // The form's submit script is the save button's postback reference, so submitting the
            // form follows the same path as clicking Save.
            DetailsForm.SubmitScript = SaveButton.PostbackReference;
            // Points the popup at the session-held result, which is where DetailsForm_EntitySaved
            // leaves its success message.
            ActionResultView.ActionResultSource = ApplicationInstance.Instance.SessionActionResult;
            InitButtonTitles();
		}

        protected void SaveHandler(object sender, EventArgs e)
        {
            this.DetailsForm.Save();
        }

        /// <summary>
        /// Raised by DetailsForm.Save; when the save fails, sign-in, login date, mails and session
        /// message are all left untouched.
        /// </summary>
        void DetailsForm_EntitySaved(object sender, EntityActionEventArgs<Customer> e)
        {
            if (e.ActionResult.IsSuccess)
            {
                // Signing out and back in with the saved account renews the signed-in identity
                // from that account, under this page's security area key.
                SecurityController.SignOut();
                SecurityController.SignIn(e.Item.Account, this.SecurityArea, false);
                UpdateLastLoginDate(e.Item.Account);
                CustomerMailer.ProfileChanged(e.Item, e.Item.Account.Password);
                CustomerMailer.ProfileChangedAdmin(e.Item);
                ApplicationInstance.Instance.SessionActionResult.ActionResult = new norteNia.Core.ActionResultDescriptor(norteNia.Core.ActionResults.Success, Config<Messages>.Current.ProfileChangedSuccessMessage);
            }
        }

		protected void Cancel(object sender, EventArgs e)
		{
            this.Response.Redirect(UrlBuilder.Home);
		}

        #endregion

        #region Implementation

        private void BuildSitePath()
        {
            this.path.Add(new BreadCrumbsItem(ContentPageManager.Default.Header, UrlBuilder.Home));
            this.path.Add(new BreadCrumbsItem(Config<MetaDataConfig>.Current.ProfileHeader));
        }

        private void FillMetadata()
        {
            Metadata.Title = Config<MetaDataConfig>.Current.ProfileTitle;
            Metadata.Name = Config<MetaDataConfig>.Current.WishListHeader;
        }

        /// <summary>
        /// Stamps LastLoginDate with the current time and saves the account at once, apart from the
        /// form's own save.
        /// </summary>
        private static void UpdateLastLoginDate(Account account)
        {
            account.LastLoginDate = DateTimeUtility.Now;
            account.Save();
        }

        private void InitButtonTitles()
        {
            this.SaveButton.Title = Config<Constants.UI.UI>.Current.SaveButtonTitle;
            this.CancelButton.Title = Config<Constants.UI.UI>.Current.CancelButtonTitle;
        }

        #endregion
    }
}
