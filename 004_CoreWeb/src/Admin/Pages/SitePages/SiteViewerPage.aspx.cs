/*
 * Plugs the Site entity into the shared admin viewer page. The base class reaches the read-only
 * display through the Viewer property, which returns the SiteViewer control. It reports the site
 * management module as ModuleID.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using Core.Web.Objects.Controls;
using Core.Web.Admin.Controls.Viewer;
using Core.DBO.Static;
using Core.DBO.Entity.SiteOptions;

namespace Core.Web.Admin.Pages.SitePages
{
    public class SiteViewerPage : CoreViewerPage<Core.DBO.Entity.SiteOptions.Site>
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel ProductViewerUpdatePanel;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
        protected global::Core.Web.Admin.Controls.Viewer.SiteViewer SiteViewer;

        /// <summary>
        /// The generic viewer base works only through this property, so it must return the control
        /// that is declared in the page markup.
        /// </summary>
        protected override norteNia.BLL.Controls.IViewerControl<Core.DBO.Entity.SiteOptions.Site> Viewer
        {
            get { return SiteViewer; }
        }

        public override int ModuleID
        {
            get { return (int)Modules.SiteManagement; }
        }
    }
}
