/*
 * Exports the admin theme styles. DoAction registers a startup script that moves the browser to
 * ApplicationPath plus the ExportStylesAdmin URL, so the download starts on the client after the
 * postback.
 */
using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions.Settings
{
	public class ExportBackEndThemeAction : AbstractAction
	{
		private readonly IScriptManager scriptManager;

		public ExportBackEndThemeAction(IScriptManager scriptManager)
		{
			ActionDescription = new ActionDescription(Config<ActionsUI>.Current.ExportBackThemeActionTitle, Config<ActionsUI>.Current.ExportBackThemeActionDescription, ImageCollection.ExportBackTheme);
			this.scriptManager = scriptManager;
		}

		public override void DoAction()
		{
			// This uses the same script key, ExportScriptName, as the front-end export action.
			scriptManager.RegisterStartUpScript(
				Config<JSConstants>.Current.ExportScriptName,
				string.Format(Config<JSConstants>.Current.DocumentLocationPattern, BaseApplication.ApplicationPath + Config<UrlConstants>.Current.ExportStylesAdmin));
		}
	}
}
