/*
 * A navigation action that goes back to the viewer of the parent entity. Its title and description
 * are built from the singular title of TParent, and the URL assistant works out the viewer URL
 * from the URL context and builder.
 */
using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using Core.Web.Constants.UI;
using Core.Web.Objects.EntityTitles;
using Core.Web.Objects.Utility;

namespace Core.Web.Objects.Actions
{
	public class GoToParentViewerAction<TParent>:NavigationAction where TParent:class, IBusinessObject, new()
	{
		public GoToParentViewerAction(IManagementController controller):base(controller)
		{
			string parentEntityTitle = EntityTitleAssistant.Instance.GetFullEntityTitle(typeof(TParent)).Singular;
			string actionTitle = string.Format(Config<ActionsUI>.Current.GoToParentActionTitle, parentEntityTitle);
			string actionDescription = string.Format(Config<ActionsUI>.Current.GoToParentActionDescription, parentEntityTitle);
			ActionDescription = new ActionDescription(actionTitle,actionDescription, ImageCollection.Return);
		}

		public override bool Enabled
		{
			// Enabled only when there is at least one parent ID, so a null or empty list, as at
			// the top level, disables it.
			get { return UrlContext.ParentEntityIDs != null && UrlContext.ParentEntityIDs.Count > 0; }
		}

		public override void DoAction()
		{
			string parentViewerUrl = UrlContextAssistant.GetParentViewerUrl(UrlContext, UrlBuilder);
			GoToPage(parentViewerUrl);
		}
	}
}
