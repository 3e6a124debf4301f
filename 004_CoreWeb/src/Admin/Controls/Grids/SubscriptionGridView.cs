/*
 * Admin grid of subscriptions with only CoreGridView behaviour.
 */
using Core.DBO.Entity.Subscriptions;

namespace Core.Web.Admin.Controls.Grids
{
    public class SubscriptionGridView : CoreGridView<Subscription>
    {
    }
}
