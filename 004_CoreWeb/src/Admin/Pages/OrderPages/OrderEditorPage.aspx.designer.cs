namespace Core.Web.Admin.Pages.OrderPages
{

	public partial class OrderEditorPage
	{

		protected global::norteNia.BLL.Ajax.UpdatePanel OrderEditorUpdatePanel;

		protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;

		protected global::Core.Web.Admin.Controls.TabMenu.OrderTabItem DetailsTab;

		protected global::Core.Web.Admin.Controls.Editor.OrderEditor OrderEditor;

		protected global::Core.Web.Admin.Controls.TabMenu.OrderTabItem ItemsTab;

		protected global::Core.Web.Admin.Controls.Trees.OrderItemsTree OrderItems;

	}

}
