/*
 * Typed read-only admin viewer for a site. It declares no controls or code, so everything comes
 * from BeanViewerControl.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.Core.Utilities;


using Core.Web.Objects;
using Core.Web.Objects.Controls;



using Core.DBO;
using Core.DBO.Service.SiteOptions;

namespace Core.Web.Admin.Controls.Viewer
{
    public class SiteViewer : BeanViewerControl<Core.DBO.Entity.SiteOptions.Site>
    {

    }
}
