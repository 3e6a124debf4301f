/*
 * Specializes the generic add-child-on-parent-details action to add an Address to a Customer. Its
 * only change is the action description, which uses the delivery-address title, description and
 * image from configuration.
 */
using norteNia.BLL.Web;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Regions;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions.Customers
{
    public class AddDeliveryAddressAction: AddChildOnParentDetailsAction<Customer,Address>
    {
        
        public AddDeliveryAddressAction(IManagementController controller) 
            : base(controller)
        {
            // This runs after the base constructor, so it replaces any description the base set.
            ActionDescription = new norteNia.BLL.Actions.ActionDescription(Config<ActionsUI>.Current.AddDeliveryAddressActionTitle, 
                                                       Config<ActionsUI>.Current.AddDeliveryAddressActionDescription, ImageCollection.AddDeliveryAddress);
        }
    }    
}
