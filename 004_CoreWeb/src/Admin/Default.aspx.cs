/*
 * Admin start page that shows the dashboard, recent-link and quick-link panels. Before base
 * initialisation runs, it hides the CoreAdmin master's page title and collapses its side panel,
 * and it reports the back-office default module.
 */
using System;
using Core.DBO.Static;
using Core.Web.Admin.PageElements;
using Core.Web.Objects.Web;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
namespace Core.Web.Admin
{
    public partial class Default : BaseAdminPage
    {
        #region Control members
        protected Dashboard DashboardControl;
        protected UpdatePanel DashboardUpdatePanel;
        protected RecentlyModifiedLinks RecentlyModifiedLinksControl;
        protected QuickLinks QuickLinksControl;
        protected HelpTip HelpTip;
        #endregion

        public Modules Module
        {
            get { return Modules.BackOfficeDefault; }
        }

        /// <summary>
        /// Handles the <see cref="E:System.Web.UI.Control.Init"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"></see> object that contains the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            // The cast requires the page to use the CoreAdmin master. With any other master it
            // yields null, and the next line fails.
            var master = Master as CoreAdmin;

            master.HidePageTitle = true;
            master.IsSidePanelExpanded = false;

            base.OnInit(e);
        }
    }
}
