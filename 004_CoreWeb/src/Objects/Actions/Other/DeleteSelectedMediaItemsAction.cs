/*
 * Defines a delete action for the media library explorer that tells its tree view to delete the
 * selected items. It always asks for confirmation and requires write permission. It is shown only
 * when a tree view is set and holds at least one item.
 */
using norteNia.Core.Config.Constants;
using norteNia.Core.Security;
using norteNia.BLL.Actions;
using Core.Web.Objects.Controls.MediaLibraryExplorer;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions.Other
{
	public class DeleteSelectedMediaItemsAction : AbstractAction
	{
		private readonly MediaLibraryTreeView mediaLibraryTreeView;

		public DeleteSelectedMediaItemsAction(MediaLibraryTreeView mediaLibraryTreeView)
		{
			this.mediaLibraryTreeView = mediaLibraryTreeView;

			// set up the buttons
			string deleteActionDescription = Config<Messages>.Current.DeleteActionDescriptionMessage;

			this.ActionDescription = new ActionDescription(Config<ActionsUI>.Current.DeleteActionTitle, deleteActionDescription, ImageCollection.Delete);
			this.ActionDescription.ConfirmationMessage = string.Format(Config<Messages>.Current.DeleteConfirmationMessage);
			this.MinimalPermissionLevel = PermissionTypes.Write;
		}

		// need confirmation because it's an irreversible action.
		public override bool NeedConfirmation
		{
			get
			{
				return true;
			}
		}

		public override void DoAction()
		{
			// With no tree view the action does nothing; Visible also hides it in that case.
			if (this.mediaLibraryTreeView != null)
			{
				this.mediaLibraryTreeView.DeleteSelectedItems();
			}
		}

		public override bool Visible
		{
			get
			{
				if (!base.Visible)
				{
					return false;
				}

				// A tree view with Count 0 hides the button, since there is nothing to delete.
				return ((this.mediaLibraryTreeView != null) && (this.mediaLibraryTreeView.Count > 0));
			}
		}
	}
}
