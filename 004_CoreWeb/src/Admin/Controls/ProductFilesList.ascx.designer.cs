namespace Core.Web.Admin.Controls
{
	public partial class ProductFilesList
	{
		protected global::Core.Web.Admin.Controls.FileUpload.FilesList ProductFilesControl;
	}
}
