namespace Core.Web.Admin.Controls.Editor
{
    public partial class ProductFileEditor
    {
        protected global::norteNia.Controls.CollapsableBox Messages;
        protected global::Core.Web.Objects.Controls.FieldView TitleFieldView;
        protected global::Core.Web.Objects.Controls.TextBox TitleField;
        protected global::Core.Web.Objects.Controls.FieldView IsPreviewFieldView;
        protected global::Core.Web.Objects.Controls.CheckBox IsPreview;
        protected global::Core.Web.Objects.Controls.FieldView FileNameFieldView;
        protected global::Core.Web.Admin.Controls.FileUpload.FileUpload File;
    }
}
