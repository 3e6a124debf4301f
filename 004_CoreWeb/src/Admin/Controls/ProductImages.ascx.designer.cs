namespace Core.Web.Admin.Controls
{
	public partial class ProductImages
	{
		protected global::System.Web.UI.WebControls.Repeater ImagesRepeater;
	}
}
