namespace Core.Web.Admin.Controls.Viewer {
	using Core.DBO.Entity.Regions;

	public partial class CountyViewer : Core.Web.Objects.Controls.BeanViewerControl<County> {
		
	}
}
