/*
 * Shows the phone-number setting in a settings editor whose title comes from SettingsConfig at
 * init; ForceDataBind hands the rebind to that editor.
 */
using System;
using System.Web.UI;

using norteNia.Controls;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;

namespace Core.Web.Admin.Controls.Settings
{
    public partial class PhonesSettings : BaseControl, IStatelessControl
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            SettingsEditorContainer.Title = Config<SettingsConfig>.Current.PhonesSettingsTitle;
        }

        #region IStatelessControl Members

        public void ForceDataBind()
        {
            SettingsEditorContainer.ForceDataBind();
        }

        #endregion
    }
}
