/*
 * Edits the categories bound to a subscription, using SubscriptionOnly as the selectable property.
 */
namespace Core.Web.Admin.Controls.Binding.Subscriptions {
    using Core.DBO.Entity.Categories;
    using Core.DBO.Entity.Subscriptions;
    using Core.Web.Objects.Controls;
    using System;

    public class SubscriptionCategoriesEditor : BindingEditorControl<Subscription, Category, SubscriptionCategory> {
        /// <summary>
        /// The property name is set before base.OnInit, so it is already in place while the base
        /// initialises.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            RelatableItems.SelectablePropertyName = "SubscriptionOnly";
            base.OnInit(e);
        }
    }
}
