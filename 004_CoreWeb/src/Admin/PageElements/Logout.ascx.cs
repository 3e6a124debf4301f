/*
 * A header element for the signed-in user: it shows the login, linked to the profile page when
 * allowed, the account type name, and a logout action. Most lookups first check that the page has
 * a BaseMasterPage master and a current user, and in setup mode they return empty values. The
 * handler registered in OnInit signs the user out of the area matched by the current URL and then
 * redirects. The control is hidden in setup mode or when no one is signed in.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using norteNia.Controls;
using norteNia.Core.Config;
using norteNia.Core.Security;
using norteNia.BLL.Security;
using norteNia.BLL.Web;
using norteNia.DAL.BusinessObjects;

using Core.DBO.Entity.Security;
using Core.DBO.Service.Security;
using Core.DBO.Static;
using Core.Web.Constants;
using Core.Web.Objects;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Security;
using Core.DBO.Entity.Security.Config;

using JSConstants = norteNia.Core.Config.Constants.Config<Core.Web.Constants.JSConstants>;
using Config = norteNia.Core.Config.Constants.Config<Core.DBO.Entity.Security.Config.SecurityConfig>;
using Actions = norteNia.Core.Config.Constants.Config<Core.Web.Constants.Actions>;

namespace Core.Web.Admin.PageElements
{
    public class Logout : CoreBaseControl
    {
        /// <summary>
        /// Action name read from configuration when the control is constructed; OnInit registers
        /// the handler under it.
        /// </summary>
        protected string LogoutAction = Actions.Current.Logout;

        /// <summary>
        /// Cached per control instance, so the role is loaded at most once per request after a
        /// successful lookup.
        /// </summary>
        private AccountType currentUserAccountType;

        private const string logoutLinkTemplate = "<a href=\"{0}\">{1}</a>";

        /// <summary>
        /// True only outside setup mode when there is a BaseMasterPage master, a signed-in user who
        /// is not denied on the profile module, and that module exists with Enabled set to true.
        /// </summary>
        protected bool IsAdministratorProfileEnabled
        {
            get
            {
                var profileEnabled = false;

                if (!Global.IsSetupMode)
                {
                    var module = ModulesCollection.Instance[(int)Modules.AdministratorProfile];
                    var hasViewPermission = 
                        this.Master != null            && 
                        SecurityController.CurrentUser != null &&
                        SecurityController.GetPermissionsForPage(SecurityController.CurrentUser.AccountID, SecurityController.CurrentUser.AccountTypeID, (int)Modules.AdministratorProfile) != PermissionTypes.Denied;

                    if (hasViewPermission && module != null && module.Enabled != null)
                    {
                        profileEnabled = module.Enabled.Value;
                    }
                }
                return profileEnabled;
            }
        }
        /// <summary>
        /// Empty when there is no BaseMasterPage master or no signed-in user.
        /// </summary>
        protected string Login
        {
            get
            {
                if (this.Master != null && SecurityController.CurrentUser != null)
                {
                    return SecurityController.CurrentUser.Login;
                }
                return string.Empty;
            }
        }
        protected string AccountType
        {
            get
            {
                var accountTypeName = string.Empty;

                if (!Global.IsSetupMode)
                {
                    // Looked up only while the cache is null, so a role that is not found is
                    // requested again on the next read.
                    if (currentUserAccountType == null &&
                        this.Master != null &&
                        SecurityController.CurrentUser != null)
                    {
                        currentUserAccountType = RoleService.Instance.GetByID(SecurityController.CurrentUser.AccountTypeID);
                    }
                    if (currentUserAccountType != null)
                    {
                        accountTypeName = currentUserAccountType.Name;
                    }
                }
                return accountTypeName;
            }
        }
        /// <summary>
        /// When the profile is enabled, the login is wrapped in a link to the profile page;
        /// otherwise the bare login is returned. The login is HTML-encoded in both cases.
        /// </summary>
        protected string ProfileLink
        {
            get
            {
                if (this.IsAdministratorProfileEnabled)
                {
                    return string.Format(logoutLinkTemplate, UrlBuilder.AdministratorProfile, HttpUtility.HtmlEncode(this.Login));
                }
                return HttpUtility.HtmlEncode(this.Login);
            }
        }
        /// <summary>
        /// Matches an area by the full request URL through GetArea, unlike the login page, which
        /// matches by login path; returns an empty string when no area matches.
        /// </summary>
        SiteSecurityArea securityArea;
        protected string SecurityArea
        {
            get
            {
                if (securityArea == null)
                {
                    securityArea = Config.Current.GetArea(Request.Url.ToString());
                }
                if (securityArea != null)
                {
                    return securityArea.Key;
                }
                return string.Empty;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.AddHandler(LogoutAction, LogoutClick);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (Master != null)
            {
                // Visibility is changed only when a BaseMasterPage master exists; otherwise it
                // keeps its current value.
                this.Visible = !Global.IsSetupMode && SecurityController.CurrentUser != null;
            }
        }
        protected void LogoutClick(Dictionary<string, string> args)
        {
            // Signs out of the resolved area, or passes an empty string when none matched;
            // Response.Redirect then ends the response.
            SecurityController.SignOut(this.SecurityArea);
            Response.Redirect(ApplicationInstance.FullRawUrl);
        }
    }
}
