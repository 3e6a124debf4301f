/*
 * Writes one debug log line with the request URL for each request, through the log4net logger
 * named "RequestLogger".
 */
using System;
using System.Web;

using log4net;

namespace Core.Web.Objects.Modules
{
    public class RequestLogger : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            // Hooked to PostAcquireRequestState, so the line is written once session state has
            // been acquired for the request.
            context.PostAcquireRequestState += AcquireRequestStateHandler;
        }

        private static void AcquireRequestStateHandler(object sender, EventArgs e)
        {
            HttpRequest request = HttpContext.Current.Request;
            if (request != null)
            {
                ILog requestLogger = LogManager.GetLogger("RequestLogger");
                requestLogger.DebugFormat("Request to url {0} has been started.", request.Url);
            }
        }

        public void Dispose()
        {
        }
    }
}
