namespace Core.Web.Admin.Controls
{
	public partial class MediaLibraryExplorer
	{
		protected global::Core.Web.Admin.PageElements.ActionResultView CustomActionResult;

		protected global::Core.Web.Objects.Controls.MediaLibraryExplorer.MediaLibraryTreeView MediaLibrary;

		protected HorizontalButtonsPanel Buttons;
	}
}
