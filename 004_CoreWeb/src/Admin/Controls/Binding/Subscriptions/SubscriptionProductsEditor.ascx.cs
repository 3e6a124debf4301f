/*
 * Edits the products bound to a subscription, offering only products marked SubscriptionOnly.
 */
namespace Core.Web.Admin.Controls.Binding.Subscriptions {
    using Core.DBO.Entity.Products;
    using Core.DBO.Entity.Subscriptions;
    using Core.Web.Objects.Controls;
    using norteNia.DAL.Queries.Expressions;

    public class SubscriptionProductsEditor : BindingEditorControl<Subscription, Product, SubscriptionProduct> {
        /// <summary>
        /// Replaces the base default entirely and does not depend on the loaded subscription.
        /// </summary>
        public override ICriterion RelatableItemsDefaultCondition {
            get {
                return Expression.Equal("SubscriptionOnly", true);
            }
        }
    }
}
