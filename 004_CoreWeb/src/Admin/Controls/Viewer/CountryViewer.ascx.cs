namespace Core.Web.Admin.Controls.Viewer {
	using Core.DBO.Entity.Regions;

	public partial class CountryViewer : Core.Web.Objects.Controls.BeanViewerControl<Country> {
		
	}
}
