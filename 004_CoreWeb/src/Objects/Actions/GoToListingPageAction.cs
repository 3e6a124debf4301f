/*
 * A navigation action with a fixed title, description and listing image that goes to the client
 * listing for the URL context's entity type and parent IDs.
 */
using norteNia.BLL.Web;
using norteNia.BLL.Actions;
using norteNia.Core.Config.Constants;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions
{
	public class GoToListingPageAction : NavigationAction
	{
		public GoToListingPageAction(IManagementController controller) :
			base(new ActionDescription(Config<ActionsUI>.Current.GoToListingPageActionTitle, Config<ActionsUI>.Current.GoToListingPageActionDescription, ImageCollection.Listing), controller)
		{
		}
		public override void DoAction()
		{
			string url = UrlBuilder.GetClientListingUrl(UrlContext.EntityType, UrlContext.ParentEntityIDs);
			GoToPage(url);
		}
	}
}
