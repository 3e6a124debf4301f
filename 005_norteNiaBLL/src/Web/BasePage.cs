/*
 * Base ASP.NET page that adds permission checks, a registry of postback actions with handlers tied
 * to life-cycle stages, script resource registration and optional session storage of view state.
 * OnInit first checks that the module is enabled. For pages that implement IPermissionPage, it
 * then asks SecurityController for the user's permissions and redirects to login on Denied. A
 * posted event argument is honored only if it was registered during the previous render of the
 * same URL, which is kept in session, or earlier in this request. Matching handlers then run at
 * the stage they were added for, and script resources are registered in PreRender.
 */
namespace norteNia.BLL.Web
{
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.UI;
    using norteNia.BLL.Constants;
    using norteNia.Controls;
    using norteNia.Controls.Constants;
    using norteNia.Controls.Utilities;
    using norteNia.Controls.Validation;
    using norteNia.Core;
    using norteNia.Core.Config.Constants;
    using norteNia.Core.Currency;
    using norteNia.Core.Format;
    using norteNia.Core.IoC;
    using norteNia.Core.Logging;
    using Constants = norteNia.Controls.Constants.Actions;
    using Messages = norteNia.Core.Constants.Messages;
    using PermissionTypes = norteNia.Core.Security.PermissionTypes;
    using PostbackEventHandler = norteNia.Controls.PostbackEventHandler;
    using IPermissionPage = norteNia.BLL.Security.IPermissionPage;
    using ISystemUser = norteNia.BLL.Security.ISystemUser;
    using Wintellect.PowerCollections;
    using SecurityController = norteNia.BLL.Security.SecurityController;
    using System.Security.Authentication;
    using System.Web.UI.WebControls;
    using norteNia.BLL.Utilities;

    public class BasePage : Page, IScriptManager, IPostBackEventHandler, IScriptResourceManager
    {
        /// <summary>
        /// Starts as Denied. OnInit replaces it, using Temporarily for pages that do not implement
        /// IPermissionPage.
        /// </summary>
        private PermissionTypes pagePermissions = PermissionTypes.Denied;

        /// <summary>
        /// Holds actions accepted on later requests. Render saves this set to session under the
        /// page URL, and GetPostBackEventArgs reads it on the next postback.
        /// </summary>
        private readonly Set<string> registeredActions = new Set<string>();
        /// <summary>
        /// Holds actions accepted within this same request only; this set is never saved to
        /// session.
        /// </summary>
        private readonly Set<string> currentRequestRegisteredActions = new Set<string>();

        /// <summary>
        /// Every handler is kept here whatever its stage; ExecuteEventHandlers filters them by
        /// life-cycle event when running them.
        /// </summary>
        private readonly List<SuspendedEventHandler> handlers = new List<SuspendedEventHandler>();
        private readonly List<ScriptResource> scriptResources = new List<ScriptResource>();
        /// <summary>
        /// Defaults to true, so view state is kept in session and only a key goes to the client
        /// unless a page turns this off.
        /// </summary>
        private bool storeViewStateInSession = true;

        /// <summary>
        /// Hmtl constants
        /// </summary>
        protected HtmlConstants html = Config<HtmlConstants>.Current;

        /// <summary>
        /// Css constants
        /// </summary>
        protected CssConstants css = Config<CssConstants>.Current;

        /// <summary>
        /// Javascript constants
        /// </summary>
        protected JSConstants js = Config<JSConstants>.Current;

        /// <summary>
        /// Actions constants
        /// </summary>
        protected Constants actions = Config<Constants>.Current;

        /// <summary>
        /// System messages constants
        /// </summary>
        protected Messages messages = Config<Messages>.Current;

        /// <summary>
        /// Resolved from the IoC container each time a page instance is constructed.
        /// </summary>
        private readonly IObjectFormatter formatProvider = IoC.Resolve<IObjectFormatter>();
        private readonly CurrencyHelper currencyHelper = new CurrencyHelper();

        /// <summary>
        /// Gets or sets page's <see cref="PermissionTypes"/>.
        /// </summary>
        public PermissionTypes PagePermissions
        {
            get
            {
                return pagePermissions;
            }
            set
            {
                pagePermissions = value;
            }
        }

        /// <summary>
        /// Gets current job's module ID.
        /// </summary>
        public virtual int ModuleID
        {
            // Returns the configured default module ID; pages override it so that
            // CheckModuleEnabled tests their own module.
            get
            {
                return BllConstants.Current.DefaultModuleID;
            }
        }

        /// <summary>
        /// Null when the application instance does not implement IActionResultSource.
        /// </summary>
        protected static IActionResultSource ActionResultSource
        {
            get
            {
                return HttpContext.Current.ApplicationInstance as IActionResultSource;
            }
        }

        /// <summary>
        /// Gets or sets <see cref="BasePage"/> store viewstate flag.
        /// </summary>
        public virtual bool StoreViewStateInSession
        {
            get
            {
                return storeViewStateInSession;
            }
            set
            {
                storeViewStateInSession = value;
            }
        }

        /// <summary>
        /// WebSecurity specific application in current process.
        /// </summary>
        public BaseApplication CastedApplication
        {
            // Null outside a request, or when the application is not a BaseApplication.
            get
            {
                BaseApplication app = null;
                if (HttpContext.Current != null)
                {
                    app = HttpContext.Current.ApplicationInstance as BaseApplication;
                }
                return app;
            }
        }

        public IObjectFormatter FormatProvider
        {
            get
            {
                return formatProvider;
            }
        }

        public CurrencyHelper Currency
        {
            get
            {
                return currencyHelper;
            }
        }

        public string GetPostBackEventReference(string eventArgs)
        {
            return GetPostBackEventReference(eventArgs, false);
        }

        /// <summary>
        /// The argument is registered before the client script is produced, so a postback fired by
        /// that script passes the check in GetPostBackEventArgs.
        /// </summary>
        public string GetPostBackEventReference(string eventArgs, bool registerInCurrentRequest)
        {
            RegisterEvent(eventArgs, registerInCurrentRequest);
            return Page.ClientScript.GetPostBackEventReference(this, eventArgs);
        }

        public void RegisterEvent(string eventArgs)
        {
            RegisterEvent(eventArgs, false);
        }

        /// <summary>
        /// Contains is checked first, so registering the same argument twice leaves a single entry.
        /// </summary>
        public void RegisterEvent(string eventArgs, bool registerInCurrentRequest)
        {
            if (registerInCurrentRequest)
            {
                if (!currentRequestRegisteredActions.Contains(eventArgs))
                {
                    currentRequestRegisteredActions.Add(eventArgs);
                }
            }
            else
            {
                if (!registeredActions.Contains(eventArgs))
                {
                    registeredActions.Add(eventArgs);
                } 
            }
        }

        public void AddHandler(string actionPattern, PostbackEventHandler handler)
        {
            AddHandler(actionPattern, handler, ControlLifeCycleEvents.Load);
        }

        public void AddHandler(string actionPattern, PostbackEventHandler handler, ControlLifeCycleEvents lifeCycleEvent)
        {
            // The action pattern is lowercased before the handler is built; for example, "Save"
            // becomes "save".
            AddHandler(new SuspendedEventHandler(actionPattern.ToLower(), lifeCycleEvent, handler));
        }

        public void AddHandler(SuspendedEventHandler handler)
        {
            // The pattern goes into the set for later requests, so it is accepted only after
            // Render has saved that set to session.
            RegisterEvent(handler.ActionPattern);
            handlers.Add(handler);
        }

        public void RegisterStartUpScript(string scriptName, string scriptText)
        {
            Page.ClientScript.RegisterStartupScript(GetType(), scriptName, scriptText, true);
        }

        /// <summary>
        /// Uses the AJAX ScriptManager when the page has one, so the field is also sent on partial
        /// postbacks; otherwise it falls back to ClientScript.
        /// </summary>
        void IScriptManager.RegisterHiddenField(string name, string value)
        {
            if (ScriptManager.GetCurrent(this) != null)
            {
                ScriptManager.RegisterHiddenField(this, name, value);
            }
            else
            {
                Page.ClientScript.RegisterHiddenField(name, value);
            }
        }

        public void Update()
        {
        }

        /// <summary>
        /// The argument passed in is not used; ExecuteEventHandlers reads it again from the form
        /// and checks that it is registered.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            ExecuteEventHandlers(ControlLifeCycleEvents.PostBack);
        }

        /// <summary>
        /// Duplicates are skipped by List.Contains, so a resource added twice is registered once.
        /// </summary>
        public void AddScriptResource(ScriptResource resource)
        {
            if (!scriptResources.Contains(resource))
            {
                scriptResources.Add(resource);
            }
        }

        public void RegisterScriptResources()
        {
            // With a ScriptManager, each resource becomes a ScriptReference by assembly and name;
            // without one, it goes through ClientScript.
            var scriptManager = ScriptManager.GetCurrent(Page);
            foreach (var resource in scriptResources)
            {
                if (scriptManager != null)
                {
                    var scriptRef = new ScriptReference();
                    scriptRef.Assembly = resource.Type.Assembly.FullName;
                    scriptRef.Name = resource.Name;
                    scriptManager.Scripts.Add(scriptRef);
                }
                else
                {
                    Page.ClientScript.RegisterClientScriptResource(resource.Type, resource.Name);
                }
            }
        }

        public Set<string> LastRequestRegisteredActions
        {
            get
            {
                // The key is the session key prefix plus the full request URL, query string
                // included. Registrations from one URL therefore never unlock postbacks on
                // another.
                var actions = Page.Session[BllConstants.Current.RegisteredEventsSessionKey + Request.Url] as Set<string>;
                if (actions == null)
                {
                    actions = new Set<string>();
                }
                // Writing the set back means an empty set is stored in session the first time it
                // is read.
                LastRequestRegisteredActions = actions;
                return actions; 
            }
            set
            {
                Page.Session[BllConstants.Current.RegisteredEventsSessionKey + Request.Url] = value;
            }
        }

        public Set<string> CurrentRequestRegisteredActions
        {
            get
            {
                return currentRequestRegisteredActions;
            }
        }

        private void ExecuteEventHandlers(ControlLifeCycleEvents lifeCycleEvent)
        {
            // An empty result means no registered action was posted, and then no handler runs.
            var eventArgs = GetPostBackEventArgs();
            if (!string.IsNullOrEmpty(eventArgs))
            {
                log4net.LogManager.GetLogger("EventHandlers").DebugFormat("Start process postback (Control = {0}, EventArgs = {1}, LifeCycleEvent = {2}).", ClientID, eventArgs, lifeCycleEvent);
                // Loops over a copy, so handlers may add new handlers during the loop; those new
                // handlers run only at a later matching stage.
                foreach (var currentHandler in handlers.ToArray())
                {
                    if (currentHandler.LifyCycleEvent.Equals(lifeCycleEvent))
                    {
                        currentHandler.ProcessRequest(eventArgs);
                    }
                }
                log4net.LogManager.GetLogger("EventHandlers").DebugFormat("Finish process postback (Control = {0}, EventArgs = {1}, LifeCycleEvent = {2}).", ClientID, eventArgs, lifeCycleEvent);
            }
        }

        public string GetPostBackEventArgs()
        {
            // postEventArgumentID is the __EVENTARGUMENT form field name defined by the Page base
            // class.
            string eventArgument = Page.Request.Form[postEventArgumentID];

            bool eventRegistered = LastRequestRegisteredActions.Contains(eventArgument)
                                   || CurrentRequestRegisteredActions.Contains(eventArgument);
            // Missing or unregistered arguments become empty; for example, a posted "delete" that
            // was never registered yields "" and no handler runs.
            if (string.IsNullOrEmpty(eventArgument) || !eventRegistered)
            {
                eventArgument = string.Empty;
            }
            return eventArgument;
        }

        /// <summary>
        /// Checks if module is enabled
        /// </summary>
        protected virtual void CheckModuleEnabled()
        {
            // Modules that the module service does not know are treated as enabled.
            if (SecurityController.ModuleService.ContainsModule(ModuleID))
            {
                var module = SecurityController.ModuleService.GetModule(ModuleID);
                if (!module.Enabled)
                {
                    // The one-argument Response.Redirect ends the request, so the rest of OnInit
                    // does not run.
                    Response.Redirect(module.RedirectUrl);
                }
            }
        }

        /// <summary>
        /// Checks input parameters for null and returns <see cref="PermissionTypes"/>.
        /// </summary>
        /// <param name="currentUser">User's <see cref="SecurityController"/>.</param>
        /// <param name="moduleID">Current module ID.</param>
        protected virtual void SetPagePermissions(ISystemUser currentUser, int? moduleID)
        {
            // Without a user the page is Denied, which makes OnInit redirect to the login page.
            if (currentUser != null)
            {
                PagePermissions = SecurityController.GetPermissionsForPage(currentUser.AccountID, currentUser.AccountTypeID, moduleID);
            }
            else
            {
                PagePermissions = PermissionTypes.Denied;
            }
        }

        /// <summary>
        /// An empty login URL means the module has no login page; that case is logged with the
        /// module ID and thrown as AuthenticationException.
        /// </summary>
        public virtual void RedirectToLoginPage(IPermissionPage page)
        {
            string loginPageUrl = GetLoginUrl(page);
            if (!string.IsNullOrEmpty(loginPageUrl))
            {
                if (Context.User != null)
                {
                    // Only the default forms cookie is cleared; area cookies stay.
                    SecurityController.SignOut();
                }

                // The full raw URL is URL-encoded so that its own query string survives as a
                // single ReturnUrl value.
                var param = new UrlParameters(UrlConstants.Current.ReturnUrlParameterName, Server.UrlEncode(ApplicationInstance.Instance.FullRawUrl));

                Response.Redirect(UrlProvider.BuildUrlWithParams(loginPageUrl, param));
            }
            else
            {
                var ex = new AuthenticationException(Messages.Current.AuthentificationException);
                Logger.LogException(ex, string.Format(Messages.Current.ThereAreNoLoginPageMessageTemplate, page.PermissionDescriptorInfo.ModuleID));
                throw ex;
            }
        }

        protected virtual string GetLoginUrl(IPermissionPage page)
        {
            // The two-argument GetLoginUrl is used, so the Temporarily permission type applies.
            return SecurityController.GetLoginUrl(page.PermissionDescriptorInfo.ModuleID, ApplicationInstance.Instance.FullRawUrl);
        }

        public override void Validate(string validationGroup)
        {
            base.Validate(validationGroup);
            // After the standard validators run, each IGroupValidator found by PageManager also
            // runs if its group equals the requested one; the comparison is case-sensitive.
            var groupValidators = PageManager.GetControls<IGroupValidator>(this, typeof(IControlContainer));
            foreach (var validator in groupValidators)
            {
                if (validationGroup.Equals(validator.ValidationGroup))
                {
                    validator.Validate();
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // Added on every page, so RegisterScriptResources always includes the core script.
            AddScriptResource(new ScriptResource(typeof(BaseControl), JSConstants.Current.CoreScriptFileName));

            CheckModuleEnabled();
            var permPage = this as IPermissionPage;
            if (permPage != null)
            {
                var currentUser = SecurityController.CurrentUser;
                SetPagePermissions(currentUser, permPage.PermissionDescriptorInfo.ModuleID);

                if (PagePermissions == PermissionTypes.Denied)
                {
                    // A signed-in user without access gets an error message that names the admin
                    // email, stored in the session action result before the redirect. An anonymous
                    // user is redirected without a message.
                    if (currentUser != null)
                    {
                        var message = string.Format(Messages.Current.AccessDeniedMessageTemplateTemplate, BaseApplication.Config.Mail.AdminEmail);
                        ApplicationInstance.Instance.SessionActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Error, message);
                    }
                    RedirectToLoginPage(permPage);
                }
            }
            else
            {
                // Pages without permission checks get Temporarily instead of keeping the Denied
                // default.
                pagePermissions = PermissionTypes.Temporarily;
            }

            // Init handlers run before base.OnInit and so before the page's own Init subscribers.
            ExecuteEventHandlers(ControlLifeCycleEvents.Init);

            base.OnInit(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Load handlers run after base.OnLoad, that is, after the page's Load event
            // subscribers.
            ExecuteEventHandlers(ControlLifeCycleEvents.Load);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ExecuteEventHandlers(ControlLifeCycleEvents.PreRender);
            // Resources are registered after the PreRender handlers, so any resource those
            // handlers add is still included.
            RegisterScriptResources();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            ExecuteEventHandlers(ControlLifeCycleEvents.Render);
            // The set is saved after rendering, so actions that controls register while rendering
            // are included in what the next postback is checked against.
            LastRequestRegisteredActions = registeredActions;
        }

        protected override void SavePageStateToPersistenceMedium(object viewState)
        {
            if (StoreViewStateInSession)
            {
                // The key combines session ID, raw URL and the current time, so each render stores
                // a separate session entry. The hidden field lets the next postback find the exact
                // state for that form.
                var viewStateKey = string.Format("VIEWSTATE_{0}_{1}_{2}", Session.SessionID, Request.RawUrl, DateTime.Now);
                Session.Add(viewStateKey, viewState);
                ((IScriptManager)this).RegisterHiddenField("__VIEWSTATE_KEY", viewStateKey);
            }
            else
            {
                base.SavePageStateToPersistenceMedium(viewState);
            }
        }

        protected override object LoadPageStateFromPersistenceMedium()
        {
            if (StoreViewStateInSession)
            {
                // Reads the key written by SavePageStateToPersistenceMedium; when no key was
                // posted, the base loader runs instead.
                var viewStateKey = Request.Form["__VIEWSTATE_KEY"];
                if (!string.IsNullOrEmpty(viewStateKey))
                {
                    return Session[viewStateKey];
                }
            }
            return base.LoadPageStateFromPersistenceMedium();
        }
    }
}
