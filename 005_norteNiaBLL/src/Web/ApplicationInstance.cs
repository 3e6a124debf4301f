using System.Web;
using norteNia.Core;

namespace norteNia.BLL.Web
{
    /// <summary>
    /// Class represents an instance of current application.
    /// </summary>
    public class ApplicationInstance
    {
        /// <summary>
        /// Holds an instance of current application.
        /// </summary>
        public static NorteNiaHttpApplication Instance
        {
            get
            {
                NorteNiaHttpApplication application = null;
                if (HttpContext.Current != null)
                {
                    // Null when there is no current request or the application does not implement
                    // NorteNiaHttpApplication.
                    application = HttpContext.Current.ApplicationInstance as NorteNiaHttpApplication;
                }
                return application;
            }
        }

        /// <summary>
        /// Current application path.
        /// </summary>
        /// <value>The application path.</value>
        public static string ApplicationPath
        {
            get
            {
                // Throws when Instance is null, for example outside a request.
                return Instance.ApplicationPath;
            }
        }
    }
}
