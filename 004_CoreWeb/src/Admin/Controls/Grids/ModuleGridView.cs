/*
 * Admin grid of modules with only CoreGridView behaviour.
 */
using Core.DBO.Entity.Security;

namespace Core.Web.Admin.Controls.Grids
{
    public class ModuleGridView : CoreGridView<Module>
    {
    }
}
