using System;
using System.Web;
using System.Web.UI;

using Core.Web.Constants;
using Core.Web.Objects.Utility;

using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;
using norteNia.DAL.Common;

namespace Core.Web.Objects.Modules
{
    /// <summary>
    /// Handles all unhandled exceptions and transfers requests to error page.
    /// </summary>
    public class ErrorModule : IHttpModule
    {
        /// <summary>
        /// Gets the last exception stored in the session.
        /// </summary>
        /// <value>The last stored exception.</value>
        public static Exception LastException
        {
            get
            {
                Exception lastException = null;
                if (HttpContext.Current.Session != null)
                {
                    lastException = HttpContext.Current.Session[Config<SessionKeys>.Current.LastErrorKey] as Exception;
                }
                return lastException;
            }
            set
            {
                if (HttpContext.Current.Session != null)
                {
                    HttpContext.Current.Session[Config<SessionKeys>.Current.LastErrorKey] = value;
                }
            }
        }

        /// <summary>
        /// Clears the last exception, stored in the session.
        /// </summary>
        public static void ClearLastException()
        {
            HttpContext.Current.Session[Config<SessionKeys>.Current.LastErrorKey] = null;
        }

        /// <summary>
        /// Inits the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        public void Init(HttpApplication context)
        {
            context.Error += new EventHandler(Application_Error);
        }

        /// <summary>
        /// Logs every unhandled error and records it in session, then shows the error page for the
        /// admin or public area.
        /// </summary>
        private static void Application_Error(object sender, EventArgs e)
        {
            HttpApplication application = (HttpApplication)sender;
            Exception exception = application.Server.GetLastError();
            Logger.LogException(exception);

            HttpException httpException = exception as HttpException;
            // The same page is used for 404s and other errors; only database errors go to a static
            // page.
            string errorPageUrl = GetPageNotFoundUrl();

            bool exitApplication = false;
            LastException = exception;

            // check for 404 errors
            if (httpException != null)
            {
                int httpCode = httpException.GetHttpCode();

                //// if this is a 404 error then stop processing and return an error code 
                //// and redirect user to error page
                if (httpCode == 404)
                {
                    HttpContext.Current.Response.StatusCode = 404;
                    // The error is cleared and the handler replaced so the 404 page renders with a
                    // 404 status instead of going through the general transfer below.
                    application.Server.ClearError();

                    application.Context.Handler =
                        PageParser.GetCompiledPageInstance(errorPageUrl, application.Server.MapPath(errorPageUrl), application.Context);
                    exitApplication = true;
                }
            }

            if (!exitApplication)
            {
                application.Response.Clear();
                // Exact type check, so subclasses of DBException still go to the dynamic page.
                if (exception.GetType() != typeof(DBException))
                {
                    application.Server.Transfer(errorPageUrl, false);
                }
                else
                {
                    application.Server.Transfer(GetStaticPageNotFoundUrl(), false);
                }
            }
        }
		
        void IHttpModule.Dispose()
        { }

        private static string GetPageNotFoundUrl()
        {
            // handle differences in error screens for admin and public pages
            string errorPageUrl;
            // A URL containing the configured admin area text, in lower case, selects the admin
            // error page.
            if (HttpContext.Current.Request.Url.ToString().ToLower().IndexOf(Config<UrlConstants>.Current.AdminArea) != -1)
            {
                errorPageUrl = UrlBuilder.AdminErrorPageVirtualPath;
            }
            else
            {
                errorPageUrl = UrlBuilder.ErrorPageVirtualPath;
            }
            return errorPageUrl;
        }

        private static string GetStaticPageNotFoundUrl()
        {
            // handle differences in error screens for admin and public pages
            string errorPageUrl;
            if (HttpContext.Current.Request.Url.ToString().ToLower().IndexOf(Config<UrlConstants>.Current.AdminArea) != -1)
            {
                errorPageUrl = UrlBuilder.AdminErrorStaticPageVirtualPath;
            }
            else
            {
                errorPageUrl = UrlBuilder.ErrorStaticPageVirtualPath;
            }
            return errorPageUrl;
        }
    }
}
