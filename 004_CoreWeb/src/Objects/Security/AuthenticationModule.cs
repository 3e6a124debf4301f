/*
 * Hooks AuthenticateRequest so that requests not yet authenticated are either authenticated
 * through SecurityController or, in setup mode, given a fixed account with ID 0 and login "Setup".
 */
using System;
using System.Web;
using System.Security.Principal;

using norteNia.Core.Config.Constants;
using norteNia.BLL.Security;

using Core.DBO.Entity.Security;
using Core.DBO.Entity.Security.Config;

namespace Core.Web.Objects.Security
{
    public class AuthenticationModule : IHttpModule
    {
        /// <summary>
        /// Initializes the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        public void Init(HttpApplication context)
        {
            // Init runs for each HttpApplication instance, so each instance registers its own
            // handler.
            context.AuthenticateRequest += new EventHandler(AuthenticateRequestHandler);
        }

        /// <summary>
        /// Disposes resources.
        /// </summary>
        public void Dispose()
        { }

        /// <summary>
        /// Authenticates the request handler.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void AuthenticateRequestHandler(Object sender, EventArgs e)
        {
            HttpApplication app = sender as HttpApplication;
            if (app != null)
            {
                HttpContext context = app.Context;

                // Requests already authenticated earlier in the pipeline are left untouched. In
                // setup mode no area lookup is done at all.
                if (!context.Request.IsAuthenticated)
                    if (!Global.IsSetupMode)
                    {
                        // The area is looked up from the full request URL. When one matches, its
                        // key goes to SecurityController; otherwise the overload without a key is
                        // used.
                        SiteSecurityArea area = Config<SecurityConfig>.Current.GetArea(context.Request.Url.ToString());
                        if (area != null)
                            SecurityController.AuthenticateRequest(context, area.Key);
                        else
                            SecurityController.AuthenticateRequest(context);
                    }
                    else
                        context.User = new Account() { AccountID = 0, AccountType = new AccountType() { AccountTypeID = 0 }, Login = "Setup", IsLocked = false, CreationDate = DateTime.Now };
            }
        }
    }
}
