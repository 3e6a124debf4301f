/*
 * Ties forms authentication to account, permission and module services that come from
 * configuration. A factory type named in the security configuration is created on first use and
 * cached in a static field, and AccountService, PermissionsService and ModuleService are all read
 * from it. SignIn builds an encrypted forms ticket that carries the account login and hash. It
 * stores the ticket in a cookie named after the forms cookie name plus an optional area suffix,
 * then sets the current user. AuthenticateRequest later reads the same cookie back and resolves
 * the user from the ticket's name and hash.
 */
namespace norteNia.BLL.Security
{
    using System;
    using System.Web;
    using System.Web.Security;
    using BLL.Constants;
    using Core;
    using norteNia.Core.Config;
    using norteNia.Core.Security;
    using norteNia.Core.Utilities;
    using System.Security.Authentication;
    using norteNia.Core.Config.Constants;
    using norteNia.Core.Logging;
    using norteNia.BLL.Web;
    using norteNia.BLL.Utilities;
    using Messages = norteNia.Core.Constants.Messages;

    public class SecurityController
    {
        /// <summary>
        /// The factory is created on first access and kept in permissionServiceFactory for all
        /// later calls. When no factory type is configured, the getter throws instead of returning
        /// null.
        /// </summary>
        protected static IPermissionServiceFactory PermissionServiceFactory
        {
            get
            {
                if (permissionServiceFactory == null)
                {
                    if (ConfigurationContainer.Current.Security != null && ConfigurationContainer.Current.Security.PermissionServiceFactoryType != null)
                    {
                        permissionServiceFactory = Activator.CreateInstance(ConfigurationContainer.Current.Security.PermissionServiceFactoryType) as IPermissionServiceFactory;
                    }
                    else
                    {
                        throw new CustomException("Could not initialize PermissionServiceFactory, please specify class in configuration file.");                        
                    }
                }
                return permissionServiceFactory;
            }
        }

        public static IAccountService AccountService
        {
            get
            {
                // The getter either throws or returns the cached value, so this branch is reached
                // only when the configured type does not implement IPermissionServiceFactory and
                // the as cast gives null.
                if (PermissionServiceFactory != null)
                {
                    return PermissionServiceFactory.AccountService;
                }
                throw new CustomException("Could not initialize AccountService, please specify class in configuration file.");
            }
        }

        public static IPermissionsService PermissionsService
        {
            get
            {
                if (PermissionServiceFactory != null)
                {
                    return PermissionServiceFactory.PermissionsService;
                }
                throw new CustomException("Could not initialize PermissionService, please specify class in configuration file.");
            }
        }

        public static IModuleService ModuleService
        {
            get
            {
                if (PermissionServiceFactory != null)
                {
                    return PermissionServiceFactory.ModuleService;
                }
                throw new CustomException("Could not initialize ModuleService, please specify class in configuration file.");
            }
        }

        /// <summary>
        /// The field is static, so one factory instance is shared by every request in the
        /// application domain.
        /// </summary>
        private static IPermissionServiceFactory permissionServiceFactory;

        /// <summary>
        /// Returns the context principal when it already is an ISystemUser; otherwise it looks up
        /// the account by the identity name. It returns null outside a request or when no principal
        /// is set. The setter stores the value as the context principal, so setting null clears it.
        /// </summary>
        public static ISystemUser CurrentUser
        {
            get
            {
                if (HttpContext.Current != null && HttpContext.Current.User != null)
                {
                    var i = HttpContext.Current.User as ISystemUser;
                    if (i == null)
                    {
                        i = AccountService.GetAccountByLogin(HttpContext.Current.User.Identity.Name);
                    }
                    return i;
                }
                
                return null;
            }
            set
            {
                if (HttpContext.Current != null)
                {
                    HttpContext.Current.User = value;
                }
            }
        }

        /// <summary>
        /// Creates HttpContext user if authentication cookies exists.
        /// </summary>
        public static void AuthenticateRequest(HttpContext context)
        {
            AuthenticateRequest(context, string.Empty);
        }

        /// <summary>
        /// The area is appended to the forms cookie name, so each area keeps its own cookie; for
        /// example, area "Admin" reads the cookie FormsCookieName + "Admin". The cookie is read
        /// from HttpContext.Current, but the user is set on the passed context. A missing or
        /// expired ticket leaves context.User untouched.
        /// </summary>
        public static void AuthenticateRequest(HttpContext context, string area)
        {
            FormsAuthenticationTicket formsUser = null;
            var cookie = HttpContext.Current.Request.Cookies[FormsAuthentication.FormsCookieName + area];
            if (cookie != null)
            {
                formsUser = FormsAuthentication.Decrypt(cookie.Value);
            }
            if (formsUser != null && !formsUser.Expired)
            {
                // UserData holds the account hash written by SignIn, so the account is resolved
                // again from login and hash on every request.
                context.User = CheckAccountCredentials(formsUser.Name, formsUser.UserData);
            }
        }

        public static ISystemUser CheckAccountCredentials(string login, string hash)
        {
            return AccountService.GetAccountByCredentials(login, hash);
        }

        public static PermissionTypes GetPermissionsForPage(int? accountID, int? userTypeID, int? moduleID)
        {
            return PermissionsService.GetPermissions(accountID, userTypeID, moduleID);
        }

        public static string GetLoginUrl(int? moduleID, PermissionTypes permissionsType, string pageUrl)
        {
            return PermissionsService.GetLoginUrl(moduleID, permissionsType, pageUrl);
        }
        
        /// <summary>
        /// Returns default (PermissionTypes.Temporarily) login url
        /// </summary>
        /// <param name="moduleID">Module id</param>
        /// <param name="pageUrl">Page's url</param>
        /// <returns>Login url</returns>
        public static string GetLoginUrl(int? moduleID, string pageUrl)
        {
            return PermissionsService.GetLoginUrl(moduleID, PermissionTypes.Temporarily, pageUrl);
        }

        public static string SignIn(string login)
        {
            return SignIn(login, string.Empty, false);
        }

        public static string SignIn(string login, bool remember)
        {
            return SignIn(login, string.Empty, remember);
        }

        /// <summary>
        /// The account is looked up first. An unknown login throws ArgumentException with the
        /// configured incorrect-login message, and no cookie is written.
        /// </summary>
        public static string SignIn(string login, string area, bool remember)
        {
            var account = AccountService.GetAccountByLogin(login);
            if (account == null)
            {
                throw new ArgumentException(Messages.Current.IncorrectLoginMessage);
            }

            return SignIn(account, area, remember);
        }
        
        public static string SignIn(ISystemUser account)
        {
            return SignIn(account, string.Empty, false);            
        }

        public static string SignIn(ISystemUser account, bool remember)
        {
            return SignIn(account, string.Empty, remember);
        }

        /// <summary>
        /// The ticket is always persistent and lasts the configured number of days; for example, a
        /// sign-in at noon with a 30-day setting expires at noon 30 days later. The cookie gets an
        /// Expires date only when remember is true; otherwise the browser treats it as a session
        /// cookie. The encrypted ticket string placed in the cookie is also returned.
        /// </summary>
        public static string SignIn(ISystemUser account, string area, bool remember)
        {
            var now = DateTimeUtility.Now;
            var expires = now.AddDays(BllConstants.Current.AuthentificationExpiryDays);
            var ticket = new FormsAuthenticationTicket(1, account.Login, now, expires, true, account.Hash, FormsAuthentication.FormsCookiePath);
            var encryptedTicket = FormsAuthentication.Encrypt(ticket);
            var authenticationCookie = new HttpCookie(FormsAuthentication.FormsCookieName + area, encryptedTicket);
            if (remember)
            {
                authenticationCookie.Expires = expires;
            }
            HttpContext.Current.Response.Cookies.Add(authenticationCookie);
            
            // The principal is set for the rest of this request, because the browser sends the new
            // cookie back only on the next request.
            CurrentUser = account;

            return encryptedTicket;
        }

        /// <summary>
        /// FormsAuthentication.SignOut clears the default forms cookie only, with no area suffix;
        /// area cookies need the overload that takes an area.
        /// </summary>
        public static void SignOut()
        {
            FormsAuthentication.SignOut();
            CurrentUser = null;
        }

        /// <summary>
        /// The area cookie is sent back dated one day in the past, which makes the browser drop it.
        /// Nothing is sent when the request did not carry that cookie.
        /// </summary>
        public static void SignOut(string area)
        {
            var authenticationCookie = HttpContext.Current.Request.Cookies[FormsAuthentication.FormsCookieName + area];
            if (authenticationCookie != null)
            {
                authenticationCookie.Expires = DateTime.Now.AddDays(-1);
                HttpContext.Current.Response.Cookies.Set(authenticationCookie);
            }
            CurrentUser = null;
        }

        /// <summary>
        /// Signs out the current user and returns the login page's URL with the specified ReturnUrl.
        /// </summary>
        public static string GetLoginPageUrl(int? moduleID, string url)
        {
            // This goes through the two-argument GetLoginUrl, so the Temporarily permission type
            // is used.
            string loginPageUrl = GetLoginUrl(moduleID, url);
            if (!string.IsNullOrEmpty(loginPageUrl))
            {
                if (CurrentUser != null)
                {
                    SignOut();
                }

                var param = new UrlParameters(UrlConstants.Current.ReturnUrlParameterName, url);

                // The application path, the login URL and the ReturnUrl parameter are joined by
                // plain concatenation.
                return ApplicationInstance.ApplicationPath + loginPageUrl + param;
            }

            // A null or empty login URL means the module has no login page. The failure is logged
            // with the module ID and then thrown.
            var ex = new AuthenticationException(Messages.Current.AuthentificationException);
            Logger.LogException(ex, string.Format(Messages.Current.ThereAreNoLoginPageMessageTemplate, moduleID));
            throw ex;
        }

    }
}
