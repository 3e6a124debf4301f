namespace Core.Web.Admin.Pages.OrderPages
{

	public partial class OrderViewerPage
	{

		protected global::norteNia.BLL.Ajax.UpdatePanel OrderViewerUpdatePanel;

		protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;

		protected global::Core.Web.Admin.Controls.Viewer.OrderViewer OrderViewer;

	}

}
