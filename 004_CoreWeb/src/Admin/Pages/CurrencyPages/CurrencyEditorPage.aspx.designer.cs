namespace Core.Web.Admin.Pages.CurrencyPages
{
    public partial class CurrencyEditorPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel CurrencyEditorUpdatePanel;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
        protected global::Core.Web.Admin.Controls.TabMenu.CurrencyTabItem DetailsTab;
        protected global::Core.Web.Admin.Controls.Editor.CurrencyEditor CurrencyEditor;
        protected global::Core.Web.Admin.Controls.TabMenu.CurrencyTabItem SourceCurrencyTab;
        protected global::Core.Web.Admin.Controls.Binding.Currencies.CurrencyRatesEditor SourceCurrencyRates;
        protected global::Core.Web.Admin.Controls.TabMenu.CurrencyTabItem DestinationCurrencyTab;
        protected global::Core.Web.Admin.Controls.Binding.Currencies.CurrencyRatesEditor DestinationCurrencyRates;
    } // CurrencyEditorPage
} // Core.Web.Admin.Pages.CurrencyPages
