/*
 * A write-level navigation action that opens the page for creating a category. Before it
 * navigates, it stores the current category in session as the parent of the new subcategory.
 */
using System.Web;
using Core.Web.Admin;
using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using norteNia.Core.Security;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Customers;
using Core.Web.Constants.UI;
using Core.Web.Constants;

namespace Core.Web.Objects.Actions.Categories
{
	public class NewSubcategoryAction : NavigationAction
	{
		public NewSubcategoryAction(IManagementController controller) :
			base(controller)
		{
			ActionDescription = new ActionDescription(Config<ActionsUI>.Current.AddSubcategoryActionTitle, Config<ActionsUI>.Current.AddSubcategoryActionDescription);
			ActionDescription.EnabledImage=ImageCollection.AddSubcategory;
			ActionDescription.DisabledImage=ImageCollection.AddSubcategoryDisabled;
			MinimalPermissionLevel = PermissionTypes.Write;
		}
		public override void DoAction()
		{
		
			Category parent = Global.EntityStorage.GetBean<Category>().CurrentItem;
			// The session entry is set before the redirect; if no category is current, null is
			// stored.
			HttpContext.Current.Session[Config<SessionKeys>.Current.ParentCategory] = parent;
			// The new-category URL keeps the parent IDs from the current URL context.
			string url = UrlBuilder.GetClientNewUrl(typeof(Category), UrlContext.ParentEntityIDs);
			GoToPage(url);
		}
	}
}
