namespace Core.Web.Admin.Controls.Editor
{
    public partial class ProductImageEditor
    {
        protected global::norteNia.Controls.CollapsableBox Messages;
        protected global::Core.Web.Objects.Controls.FieldView TitleFieldView;
        protected global::Core.Web.Objects.Controls.TextBox TitleField;
        protected global::Core.Web.Objects.Controls.FieldView FileFieldView;
        protected global::Core.Web.Admin.Controls.FileUpload.FileUpload ImageUploader;
        protected global::Core.Web.Objects.Controls.FieldView IsMainFieldView;
        protected global::Core.Web.Objects.Controls.CheckBox IsMain;
        protected global::Core.Web.Objects.Controls.FieldView SaveToMediaLibraryFieldView;
        protected global::Core.Web.Objects.Controls.CheckBox SaveToMediaLibrary;
        protected global::Core.Web.Objects.Controls.FieldView CategoryFieldView;
        protected global::Core.Web.Admin.Controls.Trees.MediaCategoryParentList CategoryField;
    }
}
