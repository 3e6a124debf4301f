using System.Collections.Generic;
using System.Web;

namespace norteNia.BLL.Web.UrlBuilding
{
    /// <summary>
    /// Keeps the redirection parameters in the session of the current request, so one instance
    /// serves every user.
    /// </summary>
    public class SessionRedirectionManager : AbstractRedirectionManager
    {
        private const string sessionKey = "RedirectionParameters";

        public override void SetRedirectionParameters(IDictionary<string, string> redirectionParameters)
        {
            HttpContext.Current.Session[sessionKey] = redirectionParameters;
        }

        /// <summary>
        /// Gets the stored parameters; an empty, stored dictionary when there are none.
        /// </summary>
        public override IDictionary<string, string> GetRedirectionParameters()
        {
            IDictionary<string, string> parameters = HttpContext.Current.Session[sessionKey] as IDictionary<string, string>;
            if (parameters == null)
            {
                parameters = new Dictionary<string, string>();
                SetRedirectionParameters(parameters);
            }
            return parameters;
        }

        /// <summary>
        /// Forgets the stored dictionary; a dictionary already handed out keeps its pairs.
        /// </summary>
        public override void ClearRedirectionParameters()
        {
            HttpContext.Current.Session.Remove(sessionKey);
        }
    }
}
