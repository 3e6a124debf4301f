/*
 * Defines a web user control whose only member is an empty page-load handler.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Core.Web.Admin.Controls
{
    /// <summary>
    /// Derives from the standard ASP.NET UserControl, not the admin base control.
    /// </summary>
    public class SmtpServerSettings : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
