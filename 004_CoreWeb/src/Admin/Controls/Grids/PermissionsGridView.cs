/*
 * Admin grid of permissions with only CoreGridView behaviour.
 */
using Core.DBO.Entity.Security;

namespace Core.Web.Admin.Controls.Grids
{
    public class PermissionsGridView : CoreGridView<Permissions>
    {
    }
}
