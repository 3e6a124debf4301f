/*
 * Edits a Subscription across five tabs: details, categories, content pages, products and
 * customers. Each tab title is read from the subscription configuration during init. The vertical
 * toolbar gains buttons to add an offer and to view the subscription's offers, after the base
 * buttons. Clicking view on a row in the customers list redirects to that customer's viewer page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using Core.Web.Objects.Controls;
using Core.Web.Admin.Controls.Editor;
using Core.DBO.Entity;
using Core.Web.Objects.Actions;
using Core.DBO;
using Core.Web.Admin.Controls;
using Core.DBO.Static;
using norteNia.BLL.Controls;
using Core.Web.Objects.Utility;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Subscriptions;
using Core.Web.Admin.Controls.Binding.Subscriptions;
using Core.DBO.Config.Subscriptions;
using norteNia.Core.Config.Constants;
using Core.Web.Admin.PageElements;
using Core.Web.Objects.Actions.Offers;
using Core.Web.Objects.Actions.Customers;

namespace Core.Web.Admin.Pages.SubscriptionPages
{
    public class SubscriptionEditorPage : CoreEditorPage<Subscription>
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel SubscriptionEditorUpdatePanel;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
        protected global::Core.Web.Admin.Controls.TabMenu.SubscriptionTabItem DetailsTab;
        protected global::Core.Web.Admin.Controls.Editor.SubscriptionEditor SubscriptionEditor;
        protected global::Core.Web.Admin.Controls.TabMenu.SubscriptionTabItem CategoriesTab;
        protected global::Core.Web.Admin.Controls.Binding.Subscriptions.SubscriptionCategoriesEditor SubscriptionCategories;
        protected global::Core.Web.Admin.Controls.TabMenu.SubscriptionTabItem ContentPagesTab;
        protected global::Core.Web.Admin.Controls.Binding.Subscriptions.SubscriptionContentPagesEditor SubscriptionContentPages;
        protected global::Core.Web.Admin.Controls.TabMenu.SubscriptionTabItem ProductsTab;
        protected global::Core.Web.Admin.Controls.Binding.Subscriptions.SubscriptionProductsEditor SubscriptionProducts;
        protected global::Core.Web.Admin.Controls.TabMenu.SubscriptionTabItem CustomersTab;
        protected global::Core.Web.Admin.Controls.Listing.SubscriptionCustomers SubscriptionCustomers;

        protected override norteNia.BLL.Controls.IEditablePlaceHolder<Subscription> Editor
        {
            get { return SubscriptionEditor; }
        }

        public override int ModuleID
        {
            get { return (int)Modules.SubscriptionManagement; }
        }

        /// <summary>
        /// Calls the base first so the default buttons come before the two offer buttons on the
        /// vertical toolbar.
        /// </summary>
        protected override void AddActionButtons()
        {
            base.AddActionButtons();

            // Each action receives the page, which gives it access to the current subscription
            // context.
            var addOfferButton = new ActionButton(new AddOfferAction(this));

            var viewOffersButton = new ActionButton(new ViewOffersAction(this));

            this.VerticalToolbar.AddButton(addOfferButton);
            this.VerticalToolbar.AddButton(viewOffersButton);
        }

        /// <summary>
        /// The listener and the tab titles are set after base.OnInit, once the declared child
        /// controls exist and before load-time events can fire.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Subscribes once per request. Page objects are rebuilt for every request, so the
            // handler is not registered twice.
            SubscriptionCustomers.AddViewItemClickListener(this.ViewCustomerClickHandler);

            // Each title comes from a separate config entry, so the five tabs can be renamed
            // independently of the markup.
            this.DetailsTab.Title = Config<SubscriptionConfig>.Current.DetailsTabTitle;
            this.CategoriesTab.Title = Config<SubscriptionConfig>.Current.CategoriesTabTitle;
            this.ContentPagesTab.Title = Config<SubscriptionConfig>.Current.ContentPagesTabTitle;
            this.ProductsTab.Title = Config<SubscriptionConfig>.Current.ProductsTabTitle;
            this.CustomersTab.Title = Config<SubscriptionConfig>.Current.CustomersTabTitle;
        }

        /// <summary>
        /// Redirects only when the clicked CustomerSubscription has a Customer with a non-null
        /// CustomerID; otherwise the click does nothing. Response.Redirect with one argument also
        /// ends the current request.
        /// </summary>
        private void ViewCustomerClickHandler(object sender, norteNia.Core.EventArguments.EventArgs<CustomerSubscription> e)
        {
            if (e.Item.Customer != null && e.Item.Customer.CustomerID != null)
            {
                // The null third argument passes no extra URL context to the customer viewer link.
                this.Response.Redirect(this.UrlBuilder.GetClientViewerUrl(typeof(Customer), 
                    e.Item.Customer.CustomerID.Value, null));
            }
        }
    }
}
