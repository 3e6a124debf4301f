/*
 * Closes an entity view: it clears the current item of type T in entity storage, setting it to
 * null since T is a class. It then returns to the listing for the URL context's entity type and
 * parents.
 */
using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions
{
	public class CloseViewAction<T> : NavigationAction where T : class, IBusinessObject, new()
	{
		public CloseViewAction(IManagementController controller) : 
			base(new ActionDescription(Config<ActionsUI>.Current.CloseActionTitle, Config<ActionsUI>.Current.CloseActionDescription),controller)
		{}
		public override void DoAction()
		{
			Global.EntityStorage.GetBean<T>().CurrentItem = default(T);
			string url = UrlBuilder.GetClientListingUrl(UrlContext.EntityType, UrlContext.ParentEntityIDs);
			GoToPage(url);
		}
	}
}
