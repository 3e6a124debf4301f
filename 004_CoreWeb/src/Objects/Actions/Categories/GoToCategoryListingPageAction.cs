/*
 * An action bound to a page that redirects that page's response to the client listing of
 * categories. The URL comes from a builder made by the admin URL factory, not from a controller.
 */
using System.Web;
using Core.Web.Admin;
using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Core.Config.Constants;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.Categories;
using Core.DBO.Entity.Customers;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions.Categories
{
	public class GoToCategoryListingPageAction : AbstractAction
	{
		private readonly norteNia.BLL.Web.BasePage page;
		public GoToCategoryListingPageAction(norteNia.BLL.Web.BasePage page) :
			base(new norteNia.BLL.Actions.ActionDescription(Config<ActionsUI>.Current.GoToCategoryListingActionTitle,Config<ActionsUI>.Current.GoToCategoryListingActionDescription, ImageCollection.GoToCategoryListing))
		{
			this.page = page;
		}
		public override void DoAction()
		{
			IEntityUrlBuilder builder = Global.AdminUrlFactory.CreateBuilder();
			// Passing null parent IDs asks for the category listing with no parent scope.
			string url = builder.GetClientListingUrl(typeof(Category), null);
			// Calling Redirect with only a URL ends the current response, so no code after it
			// runs.
			page.Response.Redirect(url);
		}
	}
}
