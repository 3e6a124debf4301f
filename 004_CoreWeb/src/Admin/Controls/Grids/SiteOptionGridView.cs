/*
 * Admin grid of site options with only CoreGridView behaviour.
 */
using Core.DBO.Entity.SiteOptions;

namespace Core.Web.Admin.Controls.Grids
{
    public class SiteOptionGridView : CoreGridView<SiteOption>
    {
    }
}
