/*
 * Specializes the generic view-children action for a Customer's Address children. Its only change
 * is the action description, which uses the delivery-address title, description and image from
 * configuration.
 */
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Regions;
using norteNia.BLL.Web;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions.Customers
{
    public class ViewDeliveryAddressesAction: ViewChildrenAction<Customer,Address>
    {
        
        public ViewDeliveryAddressesAction(IManagementController controller)
            : base(controller)
        {
            // This runs after the base constructor, so it replaces any description the base
            // assigned.
            ActionDescription = new norteNia.BLL.Actions.ActionDescription(
                Config<ActionsUI>.Current.ViewDeliveryAddressesActionTitle, 
                Config<ActionsUI>.Current.ViewDeliveryAddressesActionDescription, ImageCollection.ViewDeliveryAddress);
        }
    }
}
