/*
 * Edits the content pages bound to a subscription, using SubscriptionOnly as the selectable
 * property.
 */
namespace Core.Web.Admin.Controls.Binding.Subscriptions {
    using Core.DBO.Entity.Content;
    using Core.DBO.Entity.Subscriptions;
    using Core.Web.Objects.Controls;
    using norteNia.BLL.Controls;
    using System;

    public class SubscriptionContentPagesEditor : BindingEditorControl<Subscription, ContentPage, SubscriptionContentPage> {
        /// <summary>
        /// Set before base.OnInit so the base initialisation already sees the property name.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            RelatableItems.SelectablePropertyName = "SubscriptionOnly";
            base.OnInit(e);
        }
    }
}
