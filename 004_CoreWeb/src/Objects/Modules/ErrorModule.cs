using System;
using System.IO;
using System.Web;
using System.Web.Configuration;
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
            context.PostResolveRequestCache += new EventHandler(Application_PostResolveRequestCache);
        }

        /// <summary>
        /// The runtime's own 404 for a page that is not there comes before the session is acquired,
        /// and the pipeline then runs no handler set in the Error event: such a request is served by
        /// the not-found page with that status. The handlers of web.config have no file.
        /// </summary>
        private static void Application_PostResolveRequestCache(object sender, EventArgs e)
        {
            HttpApplication application = (HttpApplication)sender;
            string fileName = VirtualPathUtility.GetFileName(application.Request.FilePath);
            if (!fileName.EndsWith(Config<norteNia.BLL.Constants.UrlConstants>.Current.PageExtension, StringComparison.OrdinalIgnoreCase)
                || File.Exists(application.Request.PhysicalPath) || PageFileExists(application.Request.PhysicalPath))
            {
                return;
            }

            HttpHandlersSection handlers = (HttpHandlersSection)WebConfigurationManager.GetSection("system.web/httpHandlers");
            foreach (HttpHandlerAction handler in handlers.Handlers)
            {
                if (string.Equals(handler.Path, fileName, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }
            }

            application.Response.StatusCode = 404;
            application.Context.RewritePath(GetPageNotFoundUrl());
        }

        /// <summary>
        /// Whether the page's file is there in another letter case: the server (MONO_IOMAP=all) serves
        /// it so, and the return address after a log-in is in lower case.
        /// </summary>
        private static bool PageFileExists(string path)
        {
            string folder = Path.GetDirectoryName(path);
            return Directory.Exists(folder) && Array.Exists(Directory.GetFiles(folder),
                file => string.Equals(file, path, StringComparison.OrdinalIgnoreCase));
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

            // Under Mono a page's own HttpException arrives wrapped in HttpUnhandledException,
            // whose code is 500; the code the page meant is that of the wrapped exception.
            HttpException httpException = (exception is HttpUnhandledException ? exception.InnerException : exception) as HttpException;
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
                    // 404 status instead of going through the general transfer below. The pipeline
                    // runs no handler set in the Error event, so it is run here, when the request
                    // has the session the page needs (a page's own 404).
                    application.Server.ClearError();
                    HttpContext.Current.Response.Clear();

                    application.Context.Handler =
                        PageParser.GetCompiledPageInstance(errorPageUrl, application.Server.MapPath(errorPageUrl), application.Context);
                    if (application.Context.Session != null)
                    {
                        application.Context.Handler.ProcessRequest(application.Context);
                        application.CompleteRequest();
                    }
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
