using Core.Web.Objects.Controls;
using Core.Web.Objects.Controls.Region;

namespace Core.Web.Admin.Controls.Editor
{
    public partial class DeliveryAddressTextEditor : AddressTextEditor
    {
    }
}
