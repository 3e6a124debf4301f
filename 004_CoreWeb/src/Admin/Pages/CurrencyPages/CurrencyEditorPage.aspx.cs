/*
 * Edits a currency through the generic editor page, with a details tab and two exchange-rate tabs.
 * OnInit sets the three tab titles from the currency config. It then configures two instances of
 * the same rates editor so that one treats the edited currency as the source and the other as the
 * destination.
 */
namespace Core.Web.Admin.Pages.CurrencyPages
{
    using norteNia.BLL.Controls;
    using norteNia.Core.Config.Constants;
    using Core.DBO.Config.Currencies;
    using Core.DBO.Entity.Currencies;
    using Core.Web.Admin.Controls.Editor;
    using Core.Web.Admin.Controls.TabMenu;
    using Core.Web.Objects.Controls;
    using System;

    public partial class CurrencyEditorPage : CoreEditorPage<Currency>
    {
        #region Overriden Properties

        /// <summary>
        /// Gives the base editor page its concrete control.
        /// </summary>
        protected override IEditablePlaceHolder<Currency> Editor
        {
            get
            {
                return this.CurrencyEditor;
            }
        } // Editor


        public override int ModuleID
        {
            get
            {
                return (int)DBO.Static.Modules.CurrencyManagement;
            }
        } // ModuleID

        #endregion

        #region Overriden Methods

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The titles are set after the base initialisation, on every request.
            this.DetailsTab.Title    = Config<CurrencyConfig>.Current.DetailsTabTitle;
            this.SourceCurrencyTab.Title = Config<CurrencyConfig>.Current.SourceTabTitle;
            this.DestinationCurrencyTab.Title = Config<CurrencyConfig>.Current.DestinationTabTitle;

            // Both tabs use CurrencyRatesEditor, and only this flag tells them apart. With true,
            // the first editor treats the parent currency as the source of the rates; with false,
            // the second treats it as the destination.
            this.SourceCurrencyRates.ParentCurrencyIsSource = true;
            this.DestinationCurrencyRates.ParentCurrencyIsSource = false;
        } // OnInit

        #endregion
    } // CurrencyEditorPage
} // Core.Web.Admin.Pages.CurrencyPages
