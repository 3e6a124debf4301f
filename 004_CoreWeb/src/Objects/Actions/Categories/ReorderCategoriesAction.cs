/*
 * A navigation action with a fixed title, description and image. It sends the user to the category
 * reordering page at a fixed URL from the utility URL builder, which does not depend on the URL
 * context.
 */
using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using Core.Web.Constants.UI;
using Core.Web.Objects.Utility;

namespace Core.Web.Objects.Actions.Categories
{
	public class ReorderCategoriesAction : NavigationAction
	{
		public ReorderCategoriesAction(IManagementController controller) : 
			base(new ActionDescription(Config<ActionsUI>.Current.ReorderCategoriesActionTitle, Config<ActionsUI>.Current.ReorderCategoriesActionDescription, ImageCollection.ReorderCategories), controller)
		{
		}

		public override void DoAction()
		{
			GoToPage(Core.Web.Objects.Utility.UrlBuilder.ReorderCategoriesUrl);
		}
	}
}
