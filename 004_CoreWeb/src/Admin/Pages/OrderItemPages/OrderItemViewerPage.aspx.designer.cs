namespace Core.Web.Admin.Pages.OrderItemPages
{
    public partial class OrderItemViewerPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel OrderItemViewerUpdatePanel;

        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;

        protected global::Core.Web.Admin.Controls.Viewer.OrderItemViewer OrderItemViewer;
    }
}
