/*
 * Read-only view of the content pages bound to a subscription.
 */
namespace Core.Web.Admin.Controls.Binding.Subscriptions {
    using Core.DBO.Entity.Content;
    using Core.DBO.Entity.Subscriptions;
    using Core.Web.Objects.Controls;

    public class SubscriptionContentPagesViewer : BindingViewerControl<Subscription, ContentPage, SubscriptionContentPage> {
    }
}
