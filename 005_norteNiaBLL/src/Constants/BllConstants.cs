using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;

namespace norteNia.BLL.Constants
{
    /// <summary>
    /// Keys and values the web layer works with; the XML file can override any of them.
    /// </summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/BLL/BllConstants.xml")]
    public class BllConstants : Config<BllConstants>
    {
        /// <summary>
        /// Char every application address ends with.
        /// </summary>
        public char CompalsoryUrlEnd = '/';

        public string DebugModeCookiesKey = "DebugMode";

        /// <summary>
        /// Lifetime in days of the debug mode cookie.
        /// </summary>
        public int DebugModeExpiryDays = 30;

        public int DefaultHttpPort = 80;

        public int DefaultHttpsPort = 443;

        public string Https = "https";

        /// <summary>
        /// {0} scheme, {1} host, {2} application path.
        /// </summary>
        public string DefaultPortTemplate = "{0}://{1}{2}";

        /// <summary>
        /// The port is placeholder 3 and comes before the path, placeholder 2.
        /// </summary>
        public string NotDefaultPortTemplate = "{0}://{1}:{3}{2}";

        public string SessionActionResultSessionKey = "SessionActionResult";

        public string RequestActionResultSessionKey = "RequestActionResult";

        /// <summary>
        /// Prefix of the session key under which a page keeps the postback arguments it registered.
        /// </summary>
        public string RegisteredEventsSessionKey = "RegisteredEvents";

        /// <summary>
        /// Appended to a control's client ID to keep its entity in the session.
        /// </summary>
        public string EntitySessionKey = "_Entity";

        /// <summary>
        /// Appended to an entity type name to keep the state of its listing's filters.
        /// </summary>
        public string FiltersStateKey = "_FiltersState";

        /// <summary>
        /// Lifetime in days of the authentication ticket.
        /// </summary>
        public int AuthentificationExpiryDays = 30;

        /// <summary>
        /// Module of a page that names none.
        /// </summary>
        public int DefaultModuleID = 0;
    }
}
