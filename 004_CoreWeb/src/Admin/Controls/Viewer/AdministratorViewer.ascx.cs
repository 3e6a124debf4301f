namespace Core.Web.Admin.Controls.Viewer {
	using Core.DBO.Entity.Security;

	public partial class AdministratorViewer : Core.Web.Objects.Controls.BeanViewerControl<Administrator> {

	}
}
