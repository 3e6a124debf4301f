namespace Core.Web.Controls
{
	public partial class ProductImagesList
	{
		protected global::Core.Web.Admin.Controls.FileUpload.FilesList ProductFilesControl;
	}
}
