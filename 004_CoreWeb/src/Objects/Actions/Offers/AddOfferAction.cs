/*
 * Defines the action that adds a SubscriptionOffer under the current Subscription. It keeps all
 * behaviour from AddChildOnParentDetailsAction and only replaces the description with the offer
 * title, offer tooltip and the AddOffer image.
 */
using norteNia.Core.Security;
using Core.DBO.Entity.Subscriptions;
using Core.Web.Constants.UI;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Actions;

namespace Core.Web.Objects.Actions.Offers
{
    public class AddOfferAction: AddChildOnParentDetailsAction<Subscription, SubscriptionOffer>
    {
        public AddOfferAction(norteNia.BLL.Web.IManagementController controller)
            : base(controller)
        {
            ActionDescription = new ActionDescription(
                ActionsUI.Current.AddOfferActionTitle, 
                ActionsUI.Current.AddOfferActionDescription, 
                ImageCollection.AddOffer);
        }
    }
}
