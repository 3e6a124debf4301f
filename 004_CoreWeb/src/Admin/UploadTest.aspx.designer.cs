namespace Core.Web.Admin
{
    public partial class UploadTest
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel TestUpdatePanel;

        protected global::Core.Web.Admin.Controls.FileUpload.SwfFileUpload Upload;

        protected global::Core.Web.Admin.Controls.FileUpload.FilesList Preview;
    }
}
