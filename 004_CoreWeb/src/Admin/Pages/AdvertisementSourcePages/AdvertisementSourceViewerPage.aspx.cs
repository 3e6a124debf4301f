/*
 * Admin viewer page for one AdvertisementSource that reports AdvertisementSourceManagement as its
 * module. It exposes AdvertisementSourceViewer to CoreViewerPage, which builds the title, the
 * breadcrumbs and the editor button.
 */
using Core.DBO.Entity.Customers;
using Core.DBO.Static;
using Core.Web.Admin.PageElements;
using Core.Web.Admin.Controls.Viewer;
using Core.Web.Objects.Controls;
using norteNia.BLL.Ajax;
using norteNia.BLL.Controls;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.BLL.Web;

namespace Core.Web.Admin.Pages.AdvertisementSourcePages
{
    public class AdvertisementSourceViewerPage : CoreViewerPage<AdvertisementSource>
    {
        protected UpdatePanel AdvertisementSourceViewerUpdatePanel;
        protected AdvertisementSourceViewer AdvertisementSourceViewer;
        protected HelpButton HelpButton;

        protected override IViewerControl<AdvertisementSource> Viewer
        {
            get { return AdvertisementSourceViewer; }
        }

        public override int ModuleID
        {
            get
            {
                return (int)Modules.AdvertisementSourceManagement;
            }
        }
    }
}
