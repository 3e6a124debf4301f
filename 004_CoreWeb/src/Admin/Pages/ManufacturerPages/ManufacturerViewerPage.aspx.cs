/*
 * Admin viewer page for a Manufacturer: it hands the base viewer page its ManufacturerViewer
 * control and reports the manufacturer-management module ID, cast from the Modules enum to int.
 */
using Core.DBO.Entity.Products;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Pages.ManufacturerPages
{
    public partial class ManufacturerViewerPage : CoreViewerPage<Manufacturer>
    {
        protected override norteNia.BLL.Controls.IViewerControl<Manufacturer> Viewer
        {
            get
            {
                return ManufacturerViewer;
            }
        }

        public override int ModuleID
        {
            get
            {
                return (int)Core.DBO.Static.Modules.ManufacturerManagement;
            }
        }
    }
}
