/*
 * Shows its payment string settings in a settings editor; ForceDataBind only asks that editor to
 * rebind.
 */
using System.Web.UI;

using norteNia.Controls;

namespace Core.Web.Admin.Controls.Settings
{
    public partial class WorldPaySettings : BaseControl, IStatelessControl
    {
        #region IStatelessControl Members

        public void ForceDataBind()
        {
            SettingsEditorContainer.ForceDataBind();
        }

        #endregion
    }
}
