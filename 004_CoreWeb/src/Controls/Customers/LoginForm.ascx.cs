using norteNia.Core.Utilities;
using Core.Web.Objects.Controls;
using Core.DBO.Entity.Customers;
using Core.DBO.Static;
using norteNia.Core.Config.Constants;

namespace Core.Web.Controls.Customers
{
    public partial class LoginForm : FrontControl
    {       
    }
}
