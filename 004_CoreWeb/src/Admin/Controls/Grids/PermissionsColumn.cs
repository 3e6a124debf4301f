using norteNia.Core.Config.Constants;
using Core.DBO.Entity.Security;
using Core.Web.Constants;

namespace Core.Web.Admin.Controls.Grids
{
    /// <summary>
    /// Permission column where a null value shows "Inherit": the permission comes from the role.
    /// </summary>
    public class PermissionsColumn : NullDefaultGridColumn
    {
        public PermissionsColumn()
        {
            DefaultValue = "Inherit";
        }
    }

}
