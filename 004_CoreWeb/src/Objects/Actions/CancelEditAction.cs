/*
 * A navigation action that cancels the current edit, then returns to the client listing for the
 * entity type and parent IDs taken from the URL context.
 */
using norteNia.BLL.Actions;
using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions
{
	public class CancelEditAction<T> : NavigationAction where T : class, IBusinessObject, new()
	{
		private readonly IEditablePlaceHolder<T> editor;

		public CancelEditAction(IManagementController controller,IEditablePlaceHolder<T> editor) :
			base(new ActionDescription(Config<ActionsUI>.Current.CancelActionTitle, Config<ActionsUI>.Current.CancelActionDescription),controller)
		{
			this.editor = editor;
		}
		public override void DoAction()
		{
			// The editor is cancelled first; the listing URL then keeps the same parent IDs, so
			// the user goes back to the same parent scope.
			editor.Cancel();
			string url = UrlBuilder.GetClientListingUrl(UrlContext.EntityType, UrlContext.ParentEntityIDs);
			GoToPage(url);
		}

	}
}
