using norteNia.Core;
using System.Web;

namespace norteNia.Controls
{
    public class ApplicationInstance
    {
        public static NorteNiaHttpApplication Instance
        {
            get
            {
                // Null when the running HttpApplication does not implement
                // NorteNiaHttpApplication, and then ApplicationPath throws.
                return HttpContext.Current.ApplicationInstance as NorteNiaHttpApplication;                
            }
        }

        public static string ApplicationPath
        {
            get
            {
                return Instance.ApplicationPath;
            }
        }
    }
}
