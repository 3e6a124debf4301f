/*
 * Admin error page. It hides the master's menu and side panel, sets a 404 status when the
 * requested URL contains the configured not-found marker, and exposes a one-entry Path map that
 * leads back to the admin start page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Core.Web.Admin;
using Core.Web.Objects.Utility;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;

namespace Core.Web.Admin
{
    public partial class Error : BasePage
    {
        /// <summary>
        /// Filled in the constructor with key 1 mapped to the admin default page URL, and returned
        /// as-is by Path.
        /// </summary>
        private readonly Dictionary<int, string> path = new Dictionary<int, string>();

        public Error()
        {
            path.Add(1, UrlBuilder.AdminDefaulPage);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Web.UI.Control.Init"/> event to initialize the page.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"></see> that contains the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            (Master as CoreAdmin).HideSidePanel = true;

            // Setting 404 also makes CoreAdmin.GenerateID return an id built from the admin error
            // page path instead of the base id.
            if (Request.RawUrl.Contains(Config<UrlConstants>.Current.Error404String))
            {
                Response.StatusCode = 404;
            }
        }

        public Dictionary<int, string> Path
        {
            get
            {
                return path;
            }
        }

        public override int ModuleID
        {
            get { return (int) Core.DBO.Static.Modules.BackOfficeDefault; }
        }
    }
}
