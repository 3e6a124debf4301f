namespace Core.Web.Admin.Controls.Viewer {
	using Core.DBO.Entity.Media;

	public partial class MediaCategoryViewer : Core.Web.Objects.Controls.BeanViewerControl<MediaCategory> {
		
	}
}
