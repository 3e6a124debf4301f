/*
 * Navigation action that opens the page for creating a new entity. It needs at least write
 * permission, and its title and description come from the actions UI config.
 */
using norteNia.BLL.Actions;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Web;
using norteNia.DAL.BusinessObjects;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions
{
    public class NewAction<T> : NavigationAction where T : class, IBusinessObject, new()
    {
        public bool UseExplicitEntityType { get; set; }

        public NewAction(IManagementController controller, string entityTitle) : base(controller)
        {
            // The entity title is lower-cased before it is put into the description template.
            string description = string.Format(Config<ActionsUI>.Current.NewActionDescriptionTemplate, entityTitle.ToLower());

            ActionDescription = new ActionDescription(Config<ActionsUI>.Current.NewActionTitle, description);

            ActionDescription.EnabledImage = ImageCollection.New;
            ActionDescription.DisabledImage = ImageCollection.NewDisabled;

            MinimalPermissionLevel = norteNia.Core.Security.PermissionTypes.Write;
        }

        public override void DoAction()
        {
            // By default the type comes from the URL context, so the new entity matches the
            // current listing. Setting UseExplicitEntityType uses T instead. Either way, the
            // current parent IDs are passed on unchanged.
            System.Type entityType = UseExplicitEntityType ? typeof(T) :  UrlContext.EntityType;

            string url = UrlBuilder.GetClientNewUrl(entityType, UrlContext.ParentEntityIDs);
            GoToPage(url);
        }
    }
}
