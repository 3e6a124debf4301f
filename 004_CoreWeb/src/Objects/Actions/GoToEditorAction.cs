/*
 * Two navigation actions that open an entity's editor page. The base action is enabled only when
 * the URL context has an entity ID. It stores the details tab as the active tab, then goes to the
 * editor URL built from the entity type, the ID and the parent IDs. The related-items subclass
 * changes only the tab key, and it builds its title and description from the entity titles of both
 * types.
 */
using Core.Web.Constants.UI;
using norteNia.BLL.Web;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using Core.Web.Objects.EntityUrls.Config;

namespace Core.Web.Objects.Actions
{
    public class GoToEditorPageAction : NavigationAction
    {
        /// <summary>
        /// Virtual so a subclass can choose which editor tab opens; the value is stored under the
        /// active-tab redirection key.
        /// </summary>
        protected virtual string ActiveTabKey
        {
	        get
	        {
				return Config<RedirectionParametersConfig>.Current.DetailsTabKey;
	        }
        }

	    public GoToEditorPageAction(IManagementController controller)
            : base(new norteNia.BLL.Actions.ActionDescription(Config<ActionsUI>.Current.GoToEditPageActionTitle,
                Config<ActionsUI>.Current.GoToEditPageActionDescription, ImageCollection.Edit), controller)
        {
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
            // The tab parameter is set before the ID check, so it is stored even when there is no
            // ID and no redirect happens.
            RedirectionParameters[Config<RedirectionParametersConfig>.Current.ActiveTabKey] = ActiveTabKey;
	        int? id = UrlContext.EntityID;
	        if (id != null)
	        {
		        string url = UrlBuilder.GetClientEditorUrl(UrlContext.EntityType, id.Value,
														   UrlContext.ParentEntityIDs);
		        GoToPage(url);
	        }
        }
    }

    public class EditRelatedItemsAction<T, TRelatedItem>:GoToEditorPageAction where T : class, IBusinessObject, new() where TRelatedItem : class, IBusinessObject, new()
    {
        private readonly string relatedItemsTabID;
        protected override string ActiveTabKey
        {
	        get
	        {
				return relatedItemsTabID;
	        }
        }
        public EditRelatedItemsAction(IManagementController controller, string relatedItemsTabID) : base(controller)
        {
            this.relatedItemsTabID = relatedItemsTabID;
            // The related type gives the plural title and T gives the singular one; both are
            // placed into the configured title and description templates.
            string relatedItemsEntityTitle = Core.Web.Objects.EntityTitles.EntityTitleAssistant.Instance.GetFullEntityTitle(typeof(TRelatedItem)).Plural;
            string entityTitle = Core.Web.Objects.EntityTitles.EntityTitleAssistant.Instance.GetFullEntityTitle(typeof(T)).Singular;
            string title = string.Format(Config<ActionsUI>.Current.EditRelatedItemsActionTitle, relatedItemsEntityTitle);
            string description = string.Format(Config<ActionsUI>.Current.EditRelatedItemsActionDescription, relatedItemsEntityTitle, entityTitle);
            ActionDescription = new norteNia.BLL.Actions.ActionDescription(title,description, ImageCollection.EditRelatedItems);
        }
    }
}
