namespace Core.Web.Admin.Controls.Settings
{
    public partial class StyleSettings
    {
        protected global::Core.Web.Admin.PageElements.ValidationSummary Errors;
        protected global::Core.Web.Admin.PageElements.ActionResultView ActionResultView;
        protected global::norteNia.Controls.CollapsableBox Messages;
        protected global::Core.Web.Admin.Controls.FileUpload.FileUpload frontEndStyleUpload;
        protected global::norteNia.Controls.CollapsableBox CollapsableBox1;
        protected global::Core.Web.Admin.Controls.FileUpload.FileUpload backEndStyleUpload;
        protected global::Core.Web.Admin.PageElements.SpanButton Save;
    }
}
