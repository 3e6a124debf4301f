namespace Core.Web.Admin.Pages.ProductImagePages
{

	public partial class AddImageFromLibrary
	{

		protected global::norteNia.BLL.Ajax.UpdatePanel AddImagesFromLibraryUpdatePanel;

		protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;

		protected global::norteNia.Controls.Tabs.TabContainer TabContainer;

		protected global::norteNia.Controls.Tabs.TabItem MediaLibraryTab;

		protected global::Core.Web.Admin.Controls.MediaLibraryExplorer MediaFiles;

		protected global::Core.Web.Admin.Controls.VerticalToolbar VerticalToolbar;

	}

}
