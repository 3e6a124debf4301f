/*
 * Admin grid of towns with only CoreGridView behaviour.
 */
using Core.DBO.Entity.Regions;

namespace Core.Web.Admin.Controls.Grids
{
    public class TownGridView : CoreGridView<Town>
    {
    }
}
