namespace Core.Web.Admin.Controls.Viewer {
	using Core.DBO.Entity.Customers;

	public partial class AdvertisementSourceViewer : Core.Web.Objects.Controls.BeanViewerControl<AdvertisementSource> {
		
	}
}
