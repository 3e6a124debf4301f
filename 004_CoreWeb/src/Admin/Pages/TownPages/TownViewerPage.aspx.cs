/*
 * Read-only Town page. The shared viewer base displays the entity through the TownViewer control
 * returned by Viewer, under the town management module.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using Core.Web.Objects.Controls;
using Core.Web.Admin.Controls.Viewer;
using Core.DBO.Entity;
using Core.DBO;
using Core.Web.Objects.Actions;
using Core.DBO.Static;
using Core.Web.Objects.Utility;
using Core.DBO.Entity.Regions;

namespace Core.Web.Admin.Pages.TownPages
{
    public class TownViewerPage : CoreViewerPage<Town>
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel TownViewerUpdatePanel;
        protected global::Core.Web.Admin.Controls.Viewer.TownViewer TownViewer;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;

        /// <summary>
        /// The generic base reaches the town display only through this property.
        /// </summary>
        protected override norteNia.BLL.Controls.IViewerControl<Town> Viewer
        {
            get { return TownViewer; }
        }

        public override int ModuleID
        {
            get { return (int)Modules.TownManagement; }
        }
    }
}
