/*
 * Holds a nullable module ID, which may be left unset.
 */
namespace norteNia.BLL.Security
{
    public class PermissionDescriptor
    {
        public int? ModuleID { get; set; }
    }
}
