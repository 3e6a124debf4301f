namespace Core.Web.Admin.Controls.Editor
{
    public partial class ModuleEditor
    {
        protected global::norteNia.Controls.CollapsableBox Messages;
        protected global::Core.Web.Objects.Controls.FieldView TitleFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Title;
        protected global::Core.Web.Objects.Controls.FieldView NameFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Name;
        protected global::Core.Web.Objects.Controls.FieldView ShortDescriptionFieldView;
        protected global::Core.Web.Objects.Controls.TextBox ShortDescription;
        protected global::Core.Web.Objects.Controls.FieldView DescriptionFieldView;
        protected global::Core.Web.Objects.Controls.TextArea Description;
        protected global::Core.Web.Objects.Controls.FieldView EnabledFieldView;
        protected global::Core.Web.Objects.Controls.CheckBox Enabled;
    }
}
