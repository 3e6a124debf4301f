namespace Core.Web.Admin.Controls.Editor
{
    public partial class ManufacturerEditor
    {
        protected global::norteNia.Controls.CollapsableBox Messages;
        protected global::Core.Web.Objects.Controls.FieldView TitleFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Title;
        protected global::Core.Web.Objects.Controls.FieldView UrlFieldView;
        protected global::Core.Web.Objects.Controls.TextBox UrlField;
        protected global::Core.Web.Objects.Controls.FieldView ContactNameFieldView;
        protected global::Core.Web.Objects.Controls.TextBox ContactName;
        protected global::Core.Web.Objects.Controls.FieldView ContactPhoneFieldView;
        protected global::Core.Web.Objects.Controls.TextBox ContactPhone;
        protected global::Core.Web.Objects.Controls.FieldView EmailFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Email;
        protected global::Core.Web.Objects.Controls.FieldView NotesFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Notes;
    }
}
