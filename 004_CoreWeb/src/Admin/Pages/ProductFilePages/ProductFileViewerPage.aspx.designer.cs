namespace Core.Web.Admin.Pages.ProductFilePages
{

	public partial class ProductFileViewerPage
	{

		protected global::norteNia.BLL.Ajax.UpdatePanel ProductFileViewerUpdatePanel;

		protected global::Core.Web.Admin.Controls.Viewer.ProductFileViewer ProductFileViewer;

		protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;

	}

}
