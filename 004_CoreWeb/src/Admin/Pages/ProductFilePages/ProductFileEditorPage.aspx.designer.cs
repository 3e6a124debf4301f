namespace Core.Web.Admin.Pages.ProductFilePages
{

	public partial class ProductFileEditorPage
	{

		protected global::norteNia.BLL.Ajax.UpdatePanel ProductFileEditorUpdatePanel;

		protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;

		protected global::Core.Web.Admin.Controls.TabMenu.ProductFileTabItem DetailsTab;

		protected global::Core.Web.Admin.Controls.Editor.ProductFileEditor ProductFileEditor;

	}

}
