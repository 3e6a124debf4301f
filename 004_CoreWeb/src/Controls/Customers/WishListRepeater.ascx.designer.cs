namespace Core.Web.Controls.Customers
{
	public partial class WishListRepeater
	{
		protected global::Core.Web.Controls.Common.PopupActionResult ActionResultView;
		protected global::System.Web.UI.WebControls.Repeater Items;
	}
}
