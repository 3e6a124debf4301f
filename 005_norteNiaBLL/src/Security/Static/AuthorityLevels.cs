/*
 * Authority levels numbered from 1, each tagged with a Description attribute that gives its
 * display name.
 */
using System.ComponentModel;

namespace norteNia.BLL.Security.Static
{
    public enum AuthorityLevels
    {
        [Description("Global Administrator")]
        GlobalAdministrator = 1,
        [Description("Administrator")]
        Administrator = 2,
        [Description("Customer")]
        Customer = 3,
    }
}
