/*
 * Exports the front-end theme styles. DoAction registers a startup script that moves the browser
 * to ApplicationPath plus the ExportStylesFront URL, so the download starts on the client after
 * the postback.
 */
using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using Core.Web.Constants;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions.Settings
{
	public class ExportFrontEndThemeAction : AbstractAction
	{
		private readonly IScriptManager scriptManager;

		public ExportFrontEndThemeAction(IScriptManager scriptManager)
		{
			ActionDescription = new ActionDescription(Config<ActionsUI>.Current.ExportFrontThemeActionTitle, Config<ActionsUI>.Current.ExportFrontThemeActionDescription, ImageCollection.ExportFrontTheme);
			this.scriptManager = scriptManager;
		}

		public override void DoAction()
		{
			// This uses the same script key, ExportScriptName, as the admin theme export action.
			scriptManager.RegisterStartUpScript(
				Config<JSConstants>.Current.ExportScriptName,
				string.Format(Config<JSConstants>.Current.DocumentLocationPattern, BaseApplication.ApplicationPath + Config<UrlConstants>.Current.ExportStylesFront));
		}
	}
}
