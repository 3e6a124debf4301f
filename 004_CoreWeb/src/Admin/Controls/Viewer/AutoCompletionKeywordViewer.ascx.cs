namespace Core.Web.Admin.Controls.Viewer {
	using Core.DBO.Entity.AutoCompletionKeywords;

	public partial class AutoCompletionKeywordViewer : Core.Web.Objects.Controls.BeanViewerControl<AutoCompletionKeyword> {
		
	}
}
