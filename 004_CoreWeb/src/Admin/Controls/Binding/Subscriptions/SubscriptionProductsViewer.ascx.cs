/*
 * Read-only view of the products bound to a subscription.
 */
namespace Core.Web.Admin.Controls.Binding.Subscriptions {
    using Core.DBO.Entity.Products;
    using Core.DBO.Entity.Subscriptions;
    using Core.Web.Objects.Controls;

    public class SubscriptionProductsViewer : BindingViewerControl<Subscription, Product, SubscriptionProduct> {
    }
}
