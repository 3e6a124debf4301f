/*
 * Read-only view of one subscription offer, scoped to its parent Subscription. The URL context
 * supplies the parent ID, and that subscription is loaded alongside the offer. The offer
 * validators then check the context and storage, and breadcrumbs follow the offer path. The menu
 * highlights the subscription module.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using Core.Web.Objects.Controls;
using Core.Web.Admin.Controls.Viewer;
using Core.DBO.Entity;
using Core.DBO;
using Core.Web.Objects.Actions;
using Core.DBO.Static;
using Core.Web.Objects.Utility;
using Core.DBO.Entity.Subscriptions;

namespace Core.Web.Admin.Pages.SubscriptionOfferPages
{
    public class SubscriptionOfferViewerPage : CoreViewerPage<SubscriptionOffer>
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel SubscriptionOfferViewerUpdatePanel;
        protected global::Core.Web.Admin.Controls.Viewer.SubscriptionOfferViewer SubscriptionOfferViewer;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;

        protected override norteNia.BLL.Controls.IViewerControl<SubscriptionOffer> Viewer
        {
            get { return SubscriptionOfferViewer; }
        }

        public override int ModuleID
        {
            get { return (int)Modules.SubscriptionOfferManagement; }
        }

        /// <summary>
        /// The base loads the offer, then the parent Subscription ID taken from the URL context is
        /// loaded too. The .Value read assumes the context has one.
        /// </summary>
        protected override void UpdateEntityStorageByUrlContext()
        {
            base.UpdateEntityStorageByUrlContext();
            var subscriptionID = UrlContextAssistant.GetParentIdFromUrlContext<Subscription>(this.UrlContext).Value;
            this.UpdateEntityStorageByID<Subscription>(subscriptionID);
        }

        protected override List<norteNia.BLL.Controls.BreadCrumbsItem> BuildBreadCrumbs()
        {
            return BreadCrumbsBuilder.BuildOfferBreadCrumbs(this.UrlBuilder, UrlContext);
        }

        /// <summary>
        /// Base validation first, then offer-specific URL rules that need the page itself rather
        /// than only the context.
        /// </summary>
        protected override void ValidateUrlContext(norteNia.BLL.Web.UrlBuilding.IUrlContext context)
        {
            base.ValidateUrlContext(context);
            UrlContextValidator.ValidateOfferUrlContext(this);
        }

        protected override void ValidateEntityStorage()
        {
            base.ValidateEntityStorage();
            EntityStorageValidator.ValidateOfferEntityStorage(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Points the menu at SubscriptionManagement, not at the page's ModuleID, after the
            // base load has run.
            MenuAssistant.Instance.SetModule(this, Modules.SubscriptionManagement);
        }
    }
}
