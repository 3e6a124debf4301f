/*
 * A navigation action to the viewer page of the current entity, enabled only when the URL context
 * holds an entity ID. It uses separate tooltips and images for its enabled and disabled states.
 */
using norteNia.BLL.Web;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions
{
	public class GoToViewerPageAction<T> : NavigationAction where T : class, IBusinessObject, new()
	{
		public GoToViewerPageAction(IManagementController controller)
			: base(controller)
		{
			// The enabled tooltip template is filled with the lower-cased entity title of T, so
			// "Product" becomes "product".
			string actionDescriptionPattern = string.Format(Config<ActionsUI>.Current.GoToViewPageActionDescriptionTemplate, Factory<T>.Current.PropertyMapping.EntityTitle.ToLower());
			ActionDescription= new norteNia.BLL.Actions.ActionDescription(Config<ActionsUI>.Current.GoToViewPageActionTitle);
			ActionDescription.EnabledTooltip = actionDescriptionPattern;
			ActionDescription.DisabledTooltip = Config<ActionsUI>.Current.GoToViewPageActionDescriptionDisabled;
			ActionDescription.EnabledImage = ImageCollection.View;
			ActionDescription.DisabledImage = ImageCollection.ViewDisabled;
		}
		public override bool Enabled
		{
			get
			{
				return UrlContext.EntityID.HasValue;
			}
		}
		public override void DoAction()
		{
			 int? id = UrlContext.EntityID;
			 // The ID is checked again here, so calling the action while it is disabled does
			 // nothing.
			 if (id != null)
			 {
				 string url = UrlBuilder.GetClientViewerUrl(UrlContext.EntityType, id.Value,
				                                            UrlContext.ParentEntityIDs);
				 GoToPage(url);
			 }
		}
	}
}
