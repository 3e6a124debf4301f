/*
 * Final wizard step. Finish runs one command queue that updates the index, changes the
 * configuration and closes setup mode. On success it clears the setup Context, touches web.config
 * so the application restarts, and redirects to a static page. On failure it logs the command
 * description and shows a generic error that names the support mail address.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using norteNia.Core;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;
using Core.Web.Constants.UI;
using Core.Web.Objects.Setup;
using Core.Web.Objects.Utility;
using norteNia.BLL.Web;
using norteNia.Controls;
using norteNia.Core.Commands;

namespace Core.Web.Admin.Controls.Setup
{
	using Constants = norteNia.Core.Config.Constants;

	public class Finish : SetupStepControl
	{
		#region Child Controls

		protected PageElements.ValidationSummary	Errors;
		protected PageElements.ActionResultView		CustomActionResult;
		
		protected PageElements.SpanButton			Previous;
		protected PageElements.SpanButton			FinishButton;

		#endregion

		public override string Title
        {
			get
			{
				return Constants.Config<Core.Web.Constants.UI.UI>.Current.FinishStepTitle;
			}
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			AddHandler(actions.Submit, FinishInstallationHandler);
            AddHandler(Constants.Config<Core.Web.Constants.Actions>.Current.PreviousStep, PrevStepHandler);
			
			FinishButton.Action = GetPostBackEventReference(actions.Submit);
			Previous.Action = GetPostBackEventReference(Constants.Config<Core.Web.Constants.Actions>.Current.PreviousStep);

			CustomActionResult.ActionResultSource = ApplicationInstance.RequestActionResult;
		}

		/// <summary>
		/// Commands run in the order they are queued, and the single combined result decides
		/// between the restart path and the error path.
		/// </summary>
		private void FinishInstallationHandler(Dictionary<string, string> actionArgs)
		{
			CommonCommandManager closeSetupModeManager = new CommonCommandManager();
			closeSetupModeManager.AddCommandToQueue(new UpdateIndexCommand());
			closeSetupModeManager.AddCommandToQueue(new ModifyConfigCommand());
			closeSetupModeManager.AddCommandToQueue(new CloseSetupModeCommand());
			CommandResultInfo result = closeSetupModeManager.ExecuteAllCommandsInQueue(true);
			if (result.IsSuccess)
			{
				// Drops the collected setup values, including the stored password, before the
				// application restarts.
				Core.Web.Objects.Setup.Context.Current = null;
				// The host must restart the application to leave setup mode (Global keeps it in static
				// state); Mono restarts on a change of web.config only, and requests sent while it
				// unloads get no answer, so the browser waits on a static page meanwhile.
				System.IO.File.SetLastWriteTimeUtc(Server.MapPath("~/web.config"), DateTime.UtcNow);
				Response.Redirect(ResolveUrl(Constants.Config<Core.Web.Constants.UrlConstants>.Current.AdminFilesVirtualPath + "setup-finished.html"));
			}
			else
			{
				// The detailed description goes only to the log; the page shows a generic message.
				Logger.Log(log4net.Core.Level.Error, result.Description);
				ApplicationInstance.RequestActionResult.ActionResult = new ActionResultDescriptor(ActionResults.Error, 
																									string.Format(messages.SomeErrorMessageTemplate, BaseApplication.Config.Mail.SupportEmail));
			}
		}

		private void PrevStepHandler(Dictionary<string, string> actionArgs)
		{
			FirePreviousStepEvent();
		}
	}
}
