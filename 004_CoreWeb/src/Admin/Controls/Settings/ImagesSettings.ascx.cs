/*
 * Shows integer image settings in a shared settings editor whose title comes from SettingsConfig
 * at init; ForceDataBind passes the rebind on to that editor.
 */
using System;
using System.Web.UI;

using norteNia.Controls;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;

namespace Core.Web.Admin.Controls.Settings
{
    public partial class ImagesSettings : BaseControl, IStatelessControl
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            SettingsEditorContainer.Title = Config<SettingsConfig>.Current.ImagesSettingsTitle;
        }

        #region IStatelessControl Members

        public void ForceDataBind()
        {
            SettingsEditorContainer.ForceDataBind();
        }

        #endregion
    }

}
