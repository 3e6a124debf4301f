namespace Core.Web.Admin.PageElements
{
    public partial class SettingsEditor
    {
        protected ValidationSummary Errors;

        protected ActionResultView ActionResultView;

        protected global::norteNia.Controls.CollapsableBox Messages;

        protected global::System.Web.UI.WebControls.PlaceHolder SettingControlsArea;

        protected SpanButton Save;

        protected SpanButton Cancel;
    }
}
