/*
 * Copies a session id and an authentication ticket, posted as form fields, into the request's
 * cookies so that later stages see them as if the client had sent them. Init subscribes to
 * BeginRequest, which runs before the pipeline's authentication and session-state events, so those
 * events read the replaced values.
 */
using System;
using System.Web;
using System.Web.Security;
using norteNia.Core.Config.Constants;
using norteNia.Integration.SwfUpload.Config;

namespace norteNia.Integration.SwfUpload.Web
{
    public class UploadModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            context.BeginRequest += (BeginRequestHandler);
        }

        public void Dispose()
        {

        }

        private void BeginRequestHandler(object sender, EventArgs e)
        {
            // Only fields present in the form cause a replacement, and an empty string still
            // counts as present.
            if (HttpContext.Current.Request.Form[Config<ServerConstants>.Current.SessionId] != null)
            {
                UpdateCookie(Config<ServerConstants>.Current.AspSessionIdCookieName, HttpContext.Current.Request.Form[Config<ServerConstants>.Current.SessionId]);
            }

            if (HttpContext.Current.Request.Form[Config<ServerConstants>.Current.AuthenticationCookie] != null)
            {
                // Uses the cookie name configured for FormsAuthentication, not a ServerConstants
                // value.
                UpdateCookie(FormsAuthentication.FormsCookieName, HttpContext.Current.Request.Form[Config<ServerConstants>.Current.AuthenticationCookie]);
            }
        }

        private void UpdateCookie(string name, string value)
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies.Get(name);
            if (cookie == null)
            {
                cookie = new HttpCookie(name);
                HttpContext.Current.Request.Cookies.Add(cookie);
            }

            cookie.Value = value;
            // The ten-minute expiry is measured from server local time, and Set replaces any entry
            // with the same name with this updated cookie.
            cookie.Expires = DateTime.Now.AddMinutes(10);
            HttpContext.Current.Request.Cookies.Set(cookie);
        }
    }
}
