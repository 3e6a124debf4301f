/*
 * Admin viewer page for a single Administrator that reports AdministratorManagement as its module.
 * It hands AdministratorViewer to CoreViewerPage, which supplies the breadcrumbs, the go-to-editor
 * button, the validation and the page title.
 */
using Core.DBO.Entity.Security;
using Core.DBO.Static;
using Core.Web.Admin.PageElements;
using Core.Web.Objects.Controls;
using Core.Web.Admin.Controls.Viewer;
using Core.Web.Objects.Utility;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.BLL.Web;

namespace Core.Web.Admin.Pages.AdministratorPages
{
    public class AdministratorViewerPage : CoreViewerPage<Administrator>
    {
        protected UpdatePanel AdministratorViewerUpdatePanel;
        protected AdministratorViewer AdministratorViewer;
        protected HelpButton HelpButton;

        protected override IViewerControl<Administrator> Viewer
        {
            get { return AdministratorViewer; }
        }

        public override int ModuleID
        {
            get
            {
                return (int)Modules.AdministratorManagement;
            }
        }
    }
}
