/*
 * Read-only view of the categories bound to a subscription.
 */
namespace Core.Web.Admin.Controls.Binding.Subscriptions {
    using Core.DBO.Entity.Categories;
    using Core.DBO.Entity.Subscriptions;
    using Core.Web.Objects.Controls;

    public class SubscriptionCategoriesViewer : BindingViewerControl<Subscription, Category, SubscriptionCategory> {
    }
}
