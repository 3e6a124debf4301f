/*
 * Page built on BaseFrontPage that adds no code-behind logic of its own; its Page_Load handler is
 * empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Core.Web.Objects.Web;

namespace Core.Web.Admin.Pages
{
    public partial class LimitationPage : BaseFrontPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
