/*
 * Shows payment settings, among them a currency drop-down, in a settings editor; ForceDataBind
 * passes the rebind on to that editor.
 */
using System;
using System.Web.UI;

using norteNia.Controls;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.Currencies;

namespace Core.Web.Admin.Controls.Settings.Payment
{
    public partial class GcheckoutSettings : BaseControl, IStatelessControl
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The drop-down lists Currency objects from the current factory, each sorted and
            // labelled by its CurrencyCode field.
            GcheckoutCurrencyID.Factory = Factory<Currency>.Current;
            GcheckoutCurrencyID.OrderField = "CurrencyCode";
            GcheckoutCurrencyID.TextField = "CurrencyCode";
        }

        #region IStatelessControl Members

        public void ForceDataBind()
        {
            SettingsEditorContainer.ForceDataBind();
        }

        #endregion
    }
}
