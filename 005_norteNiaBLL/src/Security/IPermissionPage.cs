/*
 * Page that exposes a PermissionDescriptor describing its permissions.
 */
namespace norteNia.BLL.Security
{
    public interface IPermissionPage
    {
        PermissionDescriptor PermissionDescriptorInfo { get; }
    }
}
