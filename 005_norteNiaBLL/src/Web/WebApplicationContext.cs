/*
 * Provides the current web application's root URL and physical root directory, and keeps a
 * debug-mode switch in a cookie. The parameterless constructor, marked for Unity injection, wraps
 * HttpContext.Current; the other constructor accepts any HttpContextBase. Both constructors
 * resolve the physical root once, at construction. IsDebugMode reads the incoming cookie and
 * writes an outgoing one, so a value set during one request is seen on the next request from that
 * browser.
 */
using System.Text;
using System.Web;

using norteNia.Core.Config;
using Unity;

namespace norteNia.BLL.Web
{
    public class WebApplicationContext : IApplicationContext
    {
        #region Constants

        /// <summary>
        /// Appended to RootUrl only when the built URL does not already end with it.
        /// </summary>
        public const char CompalsoryUrlEnd = '/';

        public const string VirtualPathStart = "~/";

        public const string DebugModeCookiesKey = "DebugMode";

        public const int DebugModeExpiryDays = 30;

        public const int DefaultHttpPort = 80;

        public const int DefaultHttpsPort = 443;

        public const string Http = "http";

        public const string Https = "https";

        /// <summary>
        /// Format arguments are scheme, host, application path and port; this template leaves out
        /// the port argument {3}.
        /// </summary>
        public const string DefaultPortTemplate = "{0}://{1}{2}";

        public const string NotDefaultPortTemplate = "{0}://{1}:{3}{2}";

        #endregion Constants

		#region Fields
        private readonly HttpContextBase context;


		/// <summary>
		/// Represents the root directory of web application.
		/// </summary>
        private readonly string rootDirectory;
		#endregion Fields
        
		#region Constructors
        
        /// <summary>
        /// new instance of ApplicationContext with local root directory. 
        /// </summary>
        [InjectionConstructor]
        public WebApplicationContext()
            : this(new HttpContextWrapper(HttpContext.Current))
        {
        }

        /// <summary>
        /// new instance of ApplicationContext with local root directory. 
        /// </summary>
        public WebApplicationContext(HttpContextBase context)
        {
            this.context = context;
            // MapPath of ~/ gives the physical application root. It is resolved only here, so
            // RootDirectory stays fixed for the life of this instance.
            rootDirectory = context.Server.MapPath(VirtualPathStart);
        }
		#endregion Constructors

        #region Properties

        public bool IsDebugMode
        {
            get
            {
                bool result = false;
                HttpCookie cookie = context.Request.Cookies[DebugModeCookiesKey];
                if (cookie != null)
                {
                    // bool.Parse accepts only True or False text, in any case and with surrounding
                    // whitespace; any other cookie value throws FormatException.
                    result = bool.Parse(cookie.Value);
                }

                return result;
            }
            set
            {
                // The new cookie goes only into the response. The getter reads the request, so the
                // change shows from the next request.
                HttpCookie cookie = new HttpCookie(DebugModeCookiesKey);
                var now = System.DateTime.Now;

                // bool.ToString writes True or False, which the getter's bool.Parse reads back.
                cookie.Value = value.ToString();
                // The cookie lasts DebugModeExpiryDays, which is 30 days, counted from the local
                // time of the set.
                cookie.Expires = now.AddDays(DebugModeExpiryDays);
                cookie.Secure = false;
                context.Response.Cookies.Add(cookie);
            }
        }

        /// <summary>
        /// Gets service root address.
        /// </summary>
        public string RootUrl
        {
            get
            {
                HttpRequestBase request = context.Request;

                int applicationPort = request.Url.Port;

                // Https expects port 443 and every other scheme expects 80, so only a non-standard
                // port appears in the URL.
                int defaultPort = GetDefaultPort(request);
                StringBuilder result = new StringBuilder();
                if (applicationPort == defaultPort)
                {
                    result.AppendFormat(DefaultPortTemplate, request.Url.Scheme, request.Url.Host, request.ApplicationPath);
                }
                else
                {
                    result.AppendFormat(NotDefaultPortTemplate, request.Url.Scheme, request.Url.Host, request.ApplicationPath, applicationPort);
                }
                // At the site root ApplicationPath is / and already ends the URL, so the slash is
                // appended only for a virtual directory such as /shop.
                if (result[result.Length - 1] != CompalsoryUrlEnd)
                {
                    result.Append(CompalsoryUrlEnd);
                }

                return result.ToString();
            }
        }

        /// <summary>
        /// Gets the base directory of web application.
        /// </summary>
        public string RootDirectory
        {
            get
            {
                return rootDirectory;
            }
        }
        #endregion Properties

        #region Private methods

        private int GetDefaultPort(HttpRequestBase request)
        {
            int portNumber = DefaultHttpPort;

            // Exact comparison with lower-case https; Uri.Scheme is reported in lower case, so the
            // two match.
            if (Https.Equals(request.Url.Scheme))
            {
                portNumber = DefaultHttpsPort;
            }
            return portNumber;
        }

        #endregion Private methods
        
    }
}
