/*
 * Read-only supplier page. The shared viewer base reaches the display through the Viewer property,
 * which returns the SupplierViewer control, and ModuleID reports supplier management.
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
using Core.DBO.Entity.Products;

namespace Core.Web.Admin.Pages.SupplierPages
{
    public class SupplierViewerPage : CoreViewerPage<Supplier>
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel SupplierViewerUpdatePanel;
        protected global::Core.Web.Admin.Controls.Viewer.SupplierViewer SupplierViewer;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;

        /// <summary>
        /// The base renders and binds only through this property, so it must return the declared
        /// SupplierViewer instance.
        /// </summary>
        protected override norteNia.BLL.Controls.IViewerControl<Supplier> Viewer
        {
            get { return SupplierViewer; }
        }

        public override int ModuleID
        {
            get { return (int)Modules.SupplierManagement; }
        }
    }
}
