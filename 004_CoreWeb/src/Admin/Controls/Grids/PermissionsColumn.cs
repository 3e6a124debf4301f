using norteNia.Core.Config.Constants;
using Core.DBO.Entity.Security;
using Core.Web.Constants;

namespace Core.Web.Admin.Controls.Grids
{
    /// <summary>
    /// Permission column where a null value shows the name of the Inherit permission type.
    /// </summary>
    public class PermissionsColumn : NullDefaultGridColumn
    {
        public PermissionsColumn()
        {
            DefaultValue = Core.DBO.Static.PermissionTypeCollection.Instance[(int)PermissionType.Inherit].Name;
        }
    }

}
