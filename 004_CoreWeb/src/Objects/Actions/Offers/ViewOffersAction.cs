/*
 * Defines the action that views the SubscriptionOffer children of the current Subscription. It
 * keeps all behaviour from ViewChildrenAction and only replaces the description with the offers
 * title, tooltip and the ViewOffers image.
 */
using norteNia.Core.Security;
using Core.DBO.Entity.Subscriptions;
using Core.Web.Constants.UI;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Actions;

namespace Core.Web.Objects.Actions.Offers
{
    public class ViewOffersAction: ViewChildrenAction<Subscription, SubscriptionOffer>
    {
        public ViewOffersAction(norteNia.BLL.Web.IManagementController controller)
            : base(controller)
        {
            ActionDescription = new ActionDescription(
                ActionsUI.Current.ViewOffersActionTitle, 
                ActionsUI.Current.ViewOffersActionDescription, 
                ImageCollection.ViewOffers);
        }
    }
}
