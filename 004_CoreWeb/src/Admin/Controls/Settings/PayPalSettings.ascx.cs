/*
 * Shows its payment string settings in a shared settings editor; ForceDataBind only asks that
 * editor to rebind.
 */
using System.Web.UI;

using norteNia.Controls;
using Core.Web.Constants;

namespace Core.Web.Admin.Controls.Settings
{
    public partial class PayPalSettings : BaseControl, IStatelessControl
    {
        #region IStatelessControl Members

        public void ForceDataBind()
        {
            SettingsEditorContainer.ForceDataBind();
        }

        #endregion
    }
}
