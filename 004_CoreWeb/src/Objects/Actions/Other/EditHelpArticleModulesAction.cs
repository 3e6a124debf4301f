/*
 * Defines an action that opens the help article editor on the modules tab by adding that tab's key
 * to the redirection parameters. It is enabled only for a current article whose type has an ID,
 * and not when that ID is 2.
 */
using norteNia.Core.Config.Constants;
using norteNia.BLL.Web;
using Core.Web.Objects.EntityUrls.Config;
using Core.Web.Constants.UI;
using Core.DBO.Entity.Helps;
using Core.DBO.Static;

namespace Core.Web.Objects.Actions.Other
{
	public class EditHelpArticleModulesAction : GoToEditorPageAction
	{
		public EditHelpArticleModulesAction(IManagementController controller)
			: base(controller)
		{
			this.RedirectionParameters.Add(Config<RedirectionParametersConfig>.Current.ActiveTabKey, Config<RedirectionParametersConfig>.Current.HelpArticleModulesTabID);

			this.ActionDescription = new norteNia.BLL.Actions.ActionDescription()
			{
				Title = Config<ActionsUI>.Current.EditHelpArticleModulesActionTitle,
				EnabledTooltip = Config<ActionsUI>.Current.EditHelpArticleModulesActionDescription,
				EnabledImage = ImageCollection.EditHelpArticleModules,
				DisabledTooltip = Config<ActionsUI>.Current.EditHelpArticleModulesDisabledActionDescription,
				DisabledImage = ImageCollection.EditHelpArticleModulesDisabled
			};
		}

		public override bool Enabled
		{
			get
			{
				if (!base.Enabled)
				{
					return false;
				}

				HelpArticle currentArticle = Global.EntityStorage.GetBean<HelpArticle>().CurrentItem;
                // Each link in the chain is checked for null. An article without a type, or a type
                // without an ID, leaves the action disabled instead of throwing.
                if (currentArticle != null && currentArticle.HelpArticleType != null && currentArticle.HelpArticleType.HelpArticleTypeID.HasValue)
				{
                    return currentArticle.HelpArticleType.HelpArticleTypeID != 2;
				}

				return false;
			}
		}
	}
}
