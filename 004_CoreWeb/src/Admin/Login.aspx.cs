/*
 * Runs the admin login page: it resolves the security area from the login page path, hides the
 * master page's side panel, and sends the update panel's Submit action to the inherited Login().
 * The overridden Remember, SecurityArea, SupportEmail, DefaultPageUrl and AccountService
 * properties are the values this page supplies to its BaseLoginPage base. A user who is already
 * signed in and not denied on the back-office default module is redirected away during Load.
 * Before rendering, it registers a client start-up script that receives the ids of the form
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Orders;
using norteNia.DAL.Queries.Expressions;
using norteNia.DAL.Queries;

using norteNia.BLL.Web;
using norteNia.BLL.Security;

using norteNia.Core;
using norteNia.Core.Security;
using norteNia.Core.Config.Constants;

using norteNia.Controls;
using norteNia.Controls.Messages;

using Core.DBO.Entity.Security;
using Core.DBO.Entity.Security.Config;
using Core.DBO.Service.Security;
using Core.DBO.Static;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility;
using Core.Web.Objects.Web;
using Core.Web.Admin.PageElements;
using Core.Web.Objects;
using Core.Web.Constants;
using Config = norteNia.Core.Config;

namespace Core.Web.Admin
{
    public class Login : BaseLoginPage
    {
        protected norteNia.BLL.Ajax.UpdatePanel LoginUpdatePanel;
        protected PageElements.ValidationSummary Errors;
        protected PageElements.ActionResultView ActionResultView;
        protected FieldView FieldView1;
        protected FieldView NameFieldView;
        protected HtmlInputCheckBox RememberMe;

        #region Security

        /// <summary>
        /// Cache for the area whose login page matches the request path; while no area matches it
        /// stays null, so the lookup repeats on every read.
        /// </summary>
        SiteSecurityArea securityArea;
        protected override bool Remember
        {
            get
            {
                return RememberMe.Checked;
            }
        }
        /// <summary>
        /// Returns the matched area's Key, or base.SecurityArea when no configured area lists this
        /// path as its login page.
        /// </summary>
        protected override string SecurityArea
        {
            get
            {
                if (securityArea == null)
                {
                    securityArea = Config.Constants.Config<SecurityConfig>.Current.GetAreaByLoginPage(Request.Path);
                }
                if (securityArea != null)
                {
                    return securityArea.Key;
                }
                return base.SecurityArea;
            }
        }

        #endregion

        #region BaseLoginPage

        /// <summary>
        /// These literal ids, not ClientIDs, fill the last two slots of the client initialization
        /// template.
        /// </summary>
        protected const string submitButtonID = "submitButton";
        protected const string resetButtonID = "resetButton";

        public override string SupportEmail
        {
            get
            {
                return GlobalSettingsCollection.Instance.SupportEmailValue;
            }
        }
        /// <summary>
        /// Module used in OnLoad to decide whether a signed-in user can skip the login form.
        /// </summary>
        protected int DefaultModuleID
        {
            get
            {
                return (int)Modules.BackOfficeDefault;
            }
        }
        public override string DefaultPageUrl
        {
            get
            {
                return UrlBuilder.AdminDefaulPage;
            }
        }
        public override IAccountService AccountService
        {
            get
            {
                return Core.DBO.Service.Security.AccountService.Instance;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Expects a CoreAdmin master page; the Submit handler is registered here so it is in place
        /// before later events.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            (this.Master as CoreAdmin).HideSidePanel = true;
            // The result view shows the action result kept in the session.
            ActionResultView.ActionResultSource = norteNia.BLL.Web.ApplicationInstance.Instance.SessionActionResult;
            LoginUpdatePanel.AddHandler(actions.Submit, LoginClickHandler);
        }
        /// <summary>
        /// Any permission other than Denied on the default module counts as access;
        /// Response.Redirect(string) ends the current response.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            ISystemUser user = SecurityController.CurrentUser;
            if (user != null)
            {
                PermissionTypes userPermissions = SecurityController.GetPermissionsForPage(user.AccountID, user.AccountTypeID, new int?(DefaultModuleID));
                if (userPermissions != PermissionTypes.Denied)
                    Response.Redirect(UrlBuilder.AdminDefaulPage);
            }
        }


        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // The template gets six positional values: {0} login box, {1} password box, {2}
            // remember checkbox, {3} error summary, {4} submit button id, {5} reset button id.
            LoginUpdatePanel.RegisterStartUpScript(
				js.Initialization,
                string.Format(
                    Config.Constants.Config<JSConstants>.Current.AdminLoginFormInitializationTemplate,
                    this.LoginBox.ClientID,
                    this.PasswordBox.ClientID,
                    this.RememberMe.ClientID,
                    this.Errors.ClientID,
                    submitButtonID,
                    resetButtonID));
        }

        #endregion

        #region Markup methods
        /// <summary>
        /// Return appropriate css class definition based on IValidator.IsValid property value
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public string GetRegionCSSClass(IValidator control)
        {
            // Example: for an invalid validator the result is InputRegionClass and
            // InputRegionInvalidClass joined by a single space; for a valid one it is
            // InputRegionClass alone.
            string cssClass = string.Empty;
            if (!control.IsValid)
            {
                cssClass = Config.Constants.Config<CssConstants>.Current.InputRegionClass + " " + Config.Constants.Config<CssConstants>.Current.InputRegionInvalidClass;
            }
            else
            {
                cssClass = Config.Constants.Config<CssConstants>.Current.InputRegionClass;
            }
            return cssClass;
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// actionArgs is ignored; the inherited Login() does the work.
        /// </summary>
        private void LoginClickHandler(Dictionary<string, string> actionArgs)
        {
            Login();
        }

        #endregion

    }
}
