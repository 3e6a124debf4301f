/*
 * Lets an administrator view and change the running application's debug-mode flag through one
 * checkbox. OnInit binds the Save and Cancel buttons to postback actions and registers a handler
 * for each. OnLoad fills the checkbox, and the handlers either write it back or reset it. The
 * outcome is stored on the application's request action result, which ActionResultView shows.
 */
using System;
using System.Collections.Generic;

using norteNia.Controls;
using norteNia.Core;
using norteNia.Core.Config.Constants;
using norteNia.Core.Config;
using Core.Web.Constants;

namespace Core.Web.Admin.Controls.Settings
{
    public partial class GeneralSettings : BaseControl, IStatelessControl
    {
        /// <summary>
        /// The running application as the holder of the debug flag; null when it has none.
        /// </summary>
        private IApplicationConfig ApplicationConfig
        {
            get { return ApplicationInstance as IApplicationConfig; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The button posts back with the same action name that the handler below is registered
            // under, so the two must change together.
            Save.Action = GetPostBackEventReference(
                actions.Submit);
            Cancel.Action = GetPostBackEventReference(
                actions.Cancel);
            AddHandler(actions.Submit, SaveActionHandler);
            AddHandler(actions.Cancel, CancelActionHandler);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Filling the checkbox only on the first request keeps the posted checkbox state for
            // SaveActionHandler; refilling it on postback would overwrite the user's choice before
            // it is saved.
            if (!IsPostBack && ApplicationConfig != null)
            {
                IsDebugMode.Checked = ApplicationConfig.IsDebugMode;
            }

            ActionResultView.ActionResultSource = ApplicationInstance.RequestActionResult;
        }

        protected virtual void SaveActionHandler(Dictionary<string, string> args)
        {
            if (ApplicationConfig != null)
            {
                ApplicationConfig.IsDebugMode = IsDebugMode.Checked;
            }

            // The success result is set even when the application is not an IApplicationConfig and
            // nothing was written.
            base.ApplicationInstance.RequestActionResult.ActionResult = new ActionResultDescriptor(
                ActionResults.Success, Config<norteNia.Core.Constants.Messages>.Current.SuccessfulMessage);
        }

        protected virtual void CancelActionHandler(Dictionary<string, string> args)
        {
            if (ApplicationConfig != null)
            {
                IsDebugMode.Checked = ApplicationConfig.IsDebugMode;
            }
        }

        public void ForceDataBind()
        {
            IsDebugMode.Checked = ApplicationConfig.IsDebugMode;
        }
    }
}
