/*
 * Provides a generic save action for any business object editor. DoAction calls the editor's Save,
 * write permission is required, and the title and description come from the actions UI config.
 */
using norteNia.Core.Config.Constants;
using norteNia.Core.Security;
using norteNia.BLL.Actions;
using norteNia.BLL.Controls;
using norteNia.DAL.BusinessObjects;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions
{
	public class SaveAction<T> : AbstractAction where T : class, IBusinessObject, new()
	{
		private readonly IEditablePlaceHolder<T> editor;

		public SaveAction(IEditablePlaceHolder<T> editor)
			: base(new ActionDescription(Config<ActionsUI>.Current.SaveActionTitle, Config<ActionsUI>.Current.SaveActionDescription))
		{
			this.editor = editor;
			this.MinimalPermissionLevel = PermissionTypes.Write;
		}

		public override void DoAction()
		{
			editor.Save();
		}
	}
}
