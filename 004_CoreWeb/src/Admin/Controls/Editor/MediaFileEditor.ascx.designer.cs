namespace Core.Web.Admin.Controls.Editor
{
    public partial class MediaFileEditor
    {
        protected global::norteNia.Controls.CollapsableBox Messages;
        protected global::Core.Web.Objects.Controls.FieldView TitleFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Title;
        protected global::Core.Web.Objects.Controls.FieldView FileFieldView;
        protected global::Core.Web.Admin.Controls.FileUpload.FileUpload File;
    }
}
