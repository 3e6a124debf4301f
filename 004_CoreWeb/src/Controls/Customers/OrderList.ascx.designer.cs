namespace Core.Web.Controls.Customers
{
    public partial class OrderList
    {
        protected global::System.Web.UI.WebControls.Repeater OrdersRepeater;
    }
}
