/*
 * Shows product meta title, keywords and description settings in a settings editor titled from
 * SettingsConfig at init; ForceDataBind forwards the rebind to the editor.
 */
using System;
using System.Web.UI;

using norteNia.Controls;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;

namespace Core.Web.Admin.Controls.Settings
{
    public partial class ProductMetaDataSettings : BaseControl, IStatelessControl
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            SettingsEditorContainer.Title = Config<SettingsConfig>.Current.ProductMetaDataTabTitle;
        }

        #region IStatelessControl Members

        public void ForceDataBind()
        {
            SettingsEditorContainer.ForceDataBind();
        }

        #endregion
    }
}
