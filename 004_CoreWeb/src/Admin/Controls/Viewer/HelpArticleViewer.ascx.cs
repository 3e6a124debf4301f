namespace Core.Web.Admin.Controls.Viewer {
	using Core.DBO.Entity.Helps;

	public partial class HelpArticleViewer : Core.Web.Objects.Controls.BeanViewerControl<HelpArticle> {
		
	}
}
