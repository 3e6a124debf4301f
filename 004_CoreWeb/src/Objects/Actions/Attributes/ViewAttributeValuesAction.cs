using norteNia.BLL.Actions;
using norteNia.BLL.Web;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Security;
using Core.Web.Constants.UI;
using norteNia.Core.Config.Constants;

namespace Core.Web.Objects.Actions.Attributes
{
    /// <summary>
    /// Action that redirects a user from attributes page to page containing a list
    /// of attribute values
    /// </summary>
    public class ViewAttributeValuesAction
        : ViewChildrenAction<Core.DBO.Entity.Attributes.Attribute, AttributeValue>
    {
        /// <summary>
        /// Shown on the details of a saved attribute and opens the listing of its values.
        /// </summary>
        public ViewAttributeValuesAction(IManagementController controller) : base(controller)
        {
            ActionDescription = new ActionDescription(Config<ActionsUI>.Current.EditAttributeValuesActionTitle
                , Config<ActionsUI>.Current.EditAttributeValuesActionDescription, ImageCollection.ViewAttributeValues);
        }
    }
}
