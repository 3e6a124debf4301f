/*
 * Admin grid of SiteMapPageType entries with only CoreGridView behaviour.
 */
using Core.DBO.Entity.SiteOptions;

namespace Core.Web.Admin.Controls.Grids
{
    public class XMLSiteMapGridView : CoreGridView<SiteMapPageType>
    {
    }
}
