namespace Core.Web.Admin.Controls.Settings
{
    public partial class ImagesSettings
    {
        protected global::Core.Web.Admin.PageElements.SettingsEditor SettingsEditorContainer;
        protected global::Core.Web.Objects.Controls.Settings.IntSetting ProductImageMaxWidthField;
        protected global::Core.Web.Objects.Controls.Settings.IntSetting ProductImageMaxHeightField;
        protected global::Core.Web.Objects.Controls.Settings.IntSetting CategoryImageMaxWidthField;
        protected global::Core.Web.Objects.Controls.Settings.IntSetting CategoryImageMaxHeightField;
    }
}
