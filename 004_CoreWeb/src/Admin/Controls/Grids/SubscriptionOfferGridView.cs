/*
 * Admin grid of subscription offers with only CoreGridView behaviour.
 */
using Core.DBO.Entity.Subscriptions;

namespace Core.Web.Admin.Controls.Grids
{
    public class SubscriptionOfferGridView : CoreGridView<SubscriptionOffer>
    {
    }
}
