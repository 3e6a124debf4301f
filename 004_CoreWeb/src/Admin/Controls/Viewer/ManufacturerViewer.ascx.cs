namespace Core.Web.Admin.Controls.Viewer {
	using Core.DBO.Entity.Products;

	public partial class ManufacturerViewer : Core.Web.Objects.Controls.BeanViewerControl<Manufacturer> {
		
	}
}
