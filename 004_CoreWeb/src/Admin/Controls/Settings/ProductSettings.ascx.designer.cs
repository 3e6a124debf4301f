namespace Core.Web.Admin.Controls.Settings
{
    public partial class ProductSettings
    {
        protected global::Core.Web.Admin.PageElements.SettingsEditor SettingsEditorContainer;
        protected global::Core.Web.Objects.Controls.Settings.DropDownIntSetting ItemsPerPageField;
        protected global::Core.Web.Objects.Controls.Settings.IntSetting ShopByPriceFromField;
        protected global::Core.Web.Objects.Controls.Settings.IntSetting ShopByPriceToField;
        protected global::Core.Web.Objects.Controls.Settings.IntSetting ShopByPriceIncrementField;
    }
}
