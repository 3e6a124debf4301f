/*
 * Currency viewer page that gives the base viewer page its CurrencyViewer control and reports the
 * currency management module as its ModuleID, adding no behaviour of its own.
 */
using Core.DBO.Entity.Currencies;
using Core.Web.Admin.Controls.Viewer;
using norteNia.BLL.Controls;

namespace Core.Web.Admin.Pages.CurrencyPages
{
    public partial class CurrencyViewerPage : Core.Web.Objects.Controls.CoreViewerPage<Core.DBO.Entity.Currencies.Currency>
    {
        protected override IViewerControl<Currency> Viewer
        {
            get { return this.CurrencyViewer; }
        }

        public override int ModuleID
        {
            get { return (int)Core.DBO.Static.Modules.CurrencyManagement; }
        }
    }
}
