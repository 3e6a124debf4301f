using System;
using System.Web;
using System.Web.Hosting;
using System.Text;
using log4net.Config;
using norteNia.Core;
using norteNia.Core.Ajax;
using norteNia.Core.Logging;
using norteNia.Core.Config;
using norteNia.Core.Utilities;
using norteNia.Core.Config.Readers;
using norteNia.Core.Config.Constants;
using norteNia.Core.Bootstrapper;
using DAL = norteNia.DAL;

namespace norteNia.BLL.Web
{
    /// <summary>
    /// Contains base logic for all applications
    /// </summary>
    public abstract class BaseApplication : HttpApplication, NorteNiaHttpApplication, IApplicationConfig
    {
        /// <summary>
        /// Initialized in the Application_Start method and should be disposed in the Application_End method.
        /// </summary>
        protected static ConfigurationContainer config;
        /// <summary>
        /// Gets a tool tips provider.
        /// </summary>
        /// <value>The tool tips provider.</value>
        public abstract IToolTipProvider ToolTipProvider { get; }
        /// <summary>
        /// Gets the site id.
        /// </summary>
        /// <value>The site id.</value>
        public abstract int SiteID { get; }
        /// <summary>
        /// Each HttpApplication instance gets its own providers; ASP.NET may create several
        /// instances and pool them.
        /// </summary>
        private readonly IAutoCompleteProvider autoCompleteProvider = new DictionaryAutoCompleteProvider();
        private readonly ITreeServiceProvider treeServiceProvider = new DictionaryTreeServiceProvider();

        /// <summary>
        /// Gets the config.
        /// </summary>
        /// <value>The config.</value>
        public static ConfigurationContainer Config
        {
            get
            {
                return config;
            }
        }

        /// <summary>
        /// Gets current application path.
        /// </summary>
        /// <value>The current application path.</value>
        public static string ApplicationPath
        {
            get
            {
                // Requires a current request, so this cannot be used during Application_Start.
                var request = HttpContext.Current.Request;
                var requestPort = request.Url.Port;
                var applicationPath = new StringBuilder();
                int defaultPort = GetDefaultPort(request);

                // The port is left out of the URL when it equals the default port for the
                // request's scheme.
                if (requestPort == defaultPort)
                {
                    applicationPath.AppendFormat(Core.Config.Constants.Config<BLL.Constants.BllConstants>.Current.DefaultPortTemplate, request.Url.Scheme, request.Url.Host, request.ApplicationPath);
                }
                else
                {
                    applicationPath.AppendFormat(Core.Config.Constants.Config<BLL.Constants.BllConstants>.Current.NotDefaultPortTemplate, request.Url.Scheme, request.Url.Host, request.ApplicationPath, requestPort);
                }
                // Guarantees the configured trailing char, adding it only when it is missing.
                if (applicationPath[applicationPath.Length - 1] != Core.Config.Constants.Config<BLL.Constants.BllConstants>.Current.CompalsoryUrlEnd)
                {
                    applicationPath.Append(Core.Config.Constants.Config<BLL.Constants.BllConstants>.Current.CompalsoryUrlEnd);
                }
                return applicationPath.ToString();
            }
        }

        /// <summary>
        /// Gets the session action result.
        /// </summary>
        /// <value>The session action result.</value>
        public SimpleActionResultSource SessionActionResult
        {
            get
            {
                // Created lazily and stored in the session, so later reads in the same session
                // share one object.
                SimpleActionResultSource source = Session[Core.Config.Constants.Config<BLL.Constants.BllConstants>.Current.SessionActionResultSessionKey] as SimpleActionResultSource;
                if (source == null)
                {
                    source = new SimpleActionResultSource();
                    SessionActionResult = source;
                }
                return source;
            }
            set
            {
                Session[Core.Config.Constants.Config<BLL.Constants.BllConstants>.Current.SessionActionResultSessionKey] = value;
            }
        }

        /// <summary>
        /// Gets the request action result.
        /// </summary>
        /// <value>The request action result.</value>
        public SimpleActionResultSource RequestActionResult
        {
            get
            {
                SimpleActionResultSource source = null;
                // The session is null before request state is acquired; this getter then returns
                // null instead of creating a source.
                if (HttpContext.Current.Session != null)
                {
                    source = HttpContext.Current.Session[Core.Config.Constants.Config<BLL.Constants.BllConstants>.Current.RequestActionResultSessionKey] as SimpleActionResultSource;
                    if (source == null)
                    {
                        source = new SimpleActionResultSource();
                        RequestActionResult = source;
                    }
                }
                return source;
            }
            set
            {
                Session[Core.Config.Constants.Config<BLL.Constants.BllConstants>.Current.RequestActionResultSessionKey] = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [debug mode].
        /// </summary>
        /// <value><c>true</c> if [debug mode]; otherwise, <c>false</c>.</value>
        public bool IsDebugMode
        {
            get
            {
                if (HostingEnvironment.IsHosted && HttpContext.Current != null)
                {
                    var cookieDebugMode = HttpContext.Current.Request.Cookies[Core.Config.Constants.Config<BLL.Constants.BllConstants>.Current.DebugModeCookiesKey];
                    if (cookieDebugMode != null)
                    {
                        // bool.Parse throws on any cookie value other than "True" or "False",
                        // ignoring case.
                        return bool.Parse(cookieDebugMode.Value);
                    }
                }
                return false;
            }
            set
            {
                var cookieDebugMode = new HttpCookie(Core.Config.Constants.Config<BLL.Constants.BllConstants>.Current.DebugModeCookiesKey);
                var date = DateTime.Now;
                cookieDebugMode.Value = value.ToString();
                // Expiry is computed from server local time.
                cookieDebugMode.Expires = date.AddDays(Core.Config.Constants.Config<BLL.Constants.BllConstants>.Current.DebugModeExpiryDays);
                cookieDebugMode.Secure = false;
                HttpContext.Current.Response.Cookies.Add(cookieDebugMode);

                if (value)
                {
                    // The confirmation message lives only until the next request, because
                    // Application_PostAcquireRequestState clears it.
                    RequestActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Success, Core.Config.Constants.Config<Core.Constants.Messages>.Current.DebugModeActivate);
                }
                else
                {
                    RequestActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Success, Core.Config.Constants.Config<Core.Constants.Messages>.Current.DebugModeDisactivate);
                }
            }
        }

        /// <summary>
        /// The explicit interface implementation forwards to the static property.
        /// </summary>
        string NorteNiaHttpApplication.ApplicationPath
        {
            get { return ApplicationPath; }
        }

        /// <summary>
        /// Gets the auto complete provider.
        /// </summary>
        /// <value>The auto complete provider.</value>
        public virtual IAutoCompleteProvider AutoCompleteProvider
        {
            get { return autoCompleteProvider; }
        }

        /// <summary>
        /// Gets the tree service provider.
        /// </summary>
        /// <value>The tree service provider.</value>
        public ITreeServiceProvider TreeServiceProvider
        {
            get { return treeServiceProvider; }
        }

        /// <summary>
        /// Holds a current full url.
        /// </summary>
        public virtual string FullRawUrl
        {
            get
            {
                return Request.Url.ToString();
            }
        }

        /// <summary>
        /// Initializes a configuration.
        /// </summary>
        protected static void InitializeConfig()
        {
            // Both failures are logged and then rethrown, so application start fails and does not
            // run without config.
            try
            {
                config = ConfigurationContainer.Read(new DefaultConfigReader());
            }
            catch (ConfigurationException e)
            {
                Logger.LogException(e, string.Format(Core.Config.Constants.Config<Core.Constants.Messages>.Current.ConfigurationExceptionMessageTemplate, e.SectionName));
                throw;
            }
            catch (Exception e)
            {
                Logger.LogException(e, string.Format(Core.Config.Constants.Config<Core.Constants.Messages>.Current.ConfigurationFailed));
                throw;
            }
        }

        /// <summary>
        /// Gets the default port for the scheme of the current request.
        /// </summary>
        /// <param name="request">current <see cref="HttpRequest"/></param>
        /// <returns>The default https port for https requests; otherwise, the default http port.</returns>
        private static int GetDefaultPort(HttpRequest request)
        {
            int defaultPort = Core.Config.Constants.Config<BLL.Constants.BllConstants>.Current.DefaultHttpPort;
            if (Core.Config.Constants.Config<BLL.Constants.BllConstants>.Current.Https.Equals(request.Url.Scheme))
            {
                defaultPort = Core.Config.Constants.Config<BLL.Constants.BllConstants>.Current.DefaultHttpsPort;
            }
            return defaultPort;
        }

        /// <summary>
        /// Handles the Start event of the Application control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void Application_Start(object sender, EventArgs e)
        {
            // Order matters: log4net is configured before config is read, so configuration errors
            // can be logged.
            Core.Bootstrapper.Bootstrapper.Run();
            XmlConfigurator.Configure();
            InitializeConfig();
        }

        /// <summary>
        /// Handles the PostAcquireRequestState event of the Application control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void Application_PostAcquireRequestState(object sender, EventArgs e)
        {
            // Clears the per-request result once session state is available, so a message is shown
            // for a single request only.
            if (RequestActionResult != null)
            {
                RequestActionResult.ActionResult = null;
            }
        }

        /// <summary>
        /// Handles the BeginRequest event of the Application control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void Application_BeginRequest(object sender, EventArgs e)
        {
            TraceAppender.ClearQueue();
            // The static DAO configuration is pointed at the application instance serving this
            // request.
            DAL.BusinessObjects.BaseDao.ApplicationConfig = this;
        }

        /// <summary>
        /// Handles the EndRequest event of the Application control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void Application_EndRequest(object sender, EventArgs e)
        {
            // The database is disconnected after every request.
            DAL.Common.Database.Current.Disconnect();
        }

        /// <summary>
        /// Handles the End event of the Session control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void Session_End(object sender, EventArgs e)
        {
            // Nothing by default
        }

        /// <summary>
        /// Handles the End event of the Application control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void Application_End(object sender, EventArgs e)
        {
            // Nothing by default
        }
    }
}
