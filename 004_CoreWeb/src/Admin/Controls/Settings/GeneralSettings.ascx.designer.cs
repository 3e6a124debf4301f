namespace Core.Web.Admin.Controls.Settings
{
    public partial class GeneralSettings
    {
        protected global::Core.Web.Admin.PageElements.ActionResultView ActionResultView;
        protected global::norteNia.Controls.CollapsableBox Messages;
        protected global::Core.Web.Objects.Controls.FieldView IsDebugModeFieldView;
        protected global::Core.Web.Objects.Controls.CheckBox IsDebugMode;
        protected global::Core.Web.Admin.PageElements.SpanButton Save;
        protected global::Core.Web.Admin.PageElements.SpanButton Cancel;
    }
}
