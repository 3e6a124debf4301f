/*
 * Admin profile page that loads the signed-in administrator into the shared entity storage for
 * ProfileEditorControl. On the first request, OnInit looks up the Administrator by the current
 * account's ID, stores it through CurrentUser and forces the editor to bind. PageTitle reads that
 * same stored item, and the breadcrumbs are fixed when the page is constructed.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using Core.DBO;
using Core.DBO.Entity.Security;
using Core.DBO.Static;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.Settings;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Admin.Pages.ReviewPages;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Controls;
using Core.Web.Objects.EntityUrls.Config;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using norteNia.BLL.Controls;
using norteNia.BLL.Security;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using Core.Web.Constants.UI;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Core.EventArguments;

namespace Core.Web.Admin.Pages.ProfilePages
{
    public class Profile : BaseManagementPage, IBreadCrumbsSource, IModulePage
    {
        protected norteNia.BLL.Ajax.UpdatePanel ProfileEditorUpdatePanel;
        protected AdministratorTabContainer ProfileTabMenu;
        protected AdministratorTabItem Details;
        protected ProfileEditor ProfileEditorControl;

        private readonly List<BreadCrumbsItem> path = new List<BreadCrumbsItem>();

        /// <summary>
        /// Breadcrumbs are built once per page instance, replacing the list from the field
        /// initializer.
        /// </summary>
        public Profile()
        {
            path = BreadCrumbsBuilder.BuildProfileBreadCrumbs();
        }

        /// <summary>
        /// Reads and writes the CurrentItem of the Administrator bean in Global.EntityStorage, so
        /// whatever is set here is what any reader of that bean gets.
        /// </summary>
        private Administrator CurrentUser
        {
            get
            {
                return Global.EntityStorage.GetBean<Administrator>().CurrentItem;
            }
            set
            {
                Global.EntityStorage.GetBean<Administrator>().CurrentItem = value;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The lookup runs only on a non-postback request with a signed-in user. If no
            // Administrator matches, neither the stored item nor the binding flag is touched.
            if (!IsPostBack && SecurityController.CurrentUser != null)
            {
                // The account ID is compared as a string against the Account.AccountID path.
                Administrator administrator = Factory<Administrator>.Current.GetUniqueResult(Expression.Equal("Account.AccountID", SecurityController.CurrentUser.AccountID.ToString()));
                if (administrator != null)
                {
                    CurrentUser = administrator;
                    ProfileEditorControl.IsForceDataBind = true;
                }
            }
        }

        public override int ModuleID
        {
            get
            {
                return (int)Modules.AdministratorProfile;
            }
        }

        public List<BreadCrumbsItem> Path
        {
            get { return path; }
        }

        /// <summary>
        /// Assumes CurrentUser has been set; with no stored administrator, reading Name fails.
        /// </summary>
        protected string PageTitle
        {
            get { return String.Format(Config<Constants.UI.UI>.Current.EditProfilePageTitleTemplate, CurrentUser.Name); }
        }
    }
}
