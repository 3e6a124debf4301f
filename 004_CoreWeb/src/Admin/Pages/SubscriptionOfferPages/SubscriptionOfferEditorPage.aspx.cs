/*
 * Edits a subscription offer, which always sits under a parent Subscription. On each request the
 * base loads the entity storage from the URL context, and this class then also loads the parent
 * subscription. The offer-specific validators check the URL context and the loaded storage, and
 * breadcrumbs are built along the subscription-to-offer path. The admin menu is pointed at the
 * subscription module, and the details tab takes its title from the offer configuration.
 */
using System;
using System.Collections.Generic;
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
using Core.DBO.Entity.Subscriptions;
using Core.DBO.Config.Subscriptions;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Pages.SubscriptionOfferPages
{
    public class SubscriptionOfferEditorPage : CoreEditorPage<SubscriptionOffer>
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel SubscriptionOfferEditorUpdatePanel;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;
        protected global::Core.Web.Admin.Controls.TabMenu.SubscriptionOfferTabItem DetailsTab;
        protected global::Core.Web.Admin.Controls.Editor.SubscriptionOfferEditor SubscriptionOfferEditor;

        protected override norteNia.BLL.Controls.IEditablePlaceHolder<SubscriptionOffer> Editor
        {
            get { return SubscriptionOfferEditor; }
        }

        public override int ModuleID
        {
            get { return (int)Modules.SubscriptionOfferManagement; }
        }

        /// <summary>
        /// Runs the base step first, then reads the parent Subscription ID from the URL context and
        /// loads that subscription into the same storage. The offer validators and breadcrumbs can
        /// then rely on both entities. Reading .Value assumes the URL context carries a parent ID.
        /// </summary>
        protected override void UpdateEntityStorageByUrlContext()
        {
            base.UpdateEntityStorageByUrlContext();
            var subscriptionID = UrlContextAssistant.GetParentIdFromUrlContext<Subscription>(this.UrlContext).Value;
            this.UpdateEntityStorageByID<Subscription>(subscriptionID);
        }

        protected override List<BreadCrumbsItem> BuildBreadCrumbs()
        {
            return BreadCrumbsBuilder.BuildOfferBreadCrumbs(this.UrlBuilder, UrlContext);
        }

        /// <summary>
        /// Base checks run first, then the offer-specific rules, so a context the base already
        /// rejects never reaches the offer validator.
        /// </summary>
        protected override void ValidateUrlContext(norteNia.BLL.Web.UrlBuilding.IUrlContext context)
        {
            base.ValidateUrlContext(context);
            UrlContextValidator.ValidateOfferUrlContext(this);
        }

        /// <summary>
        /// Adds the offer rules on top of the base checks for the entities that were loaded from
        /// the URL context.
        /// </summary>
        protected override void ValidateEntityStorage()
        {
            base.ValidateEntityStorage();
            EntityStorageValidator.ValidateOfferEntityStorage(this);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Selects the subscription module in the menu instead of this page's own
            // SubscriptionOfferManagement ModuleID, so offers are shown inside the subscription
            // section.
            MenuAssistant.Instance.SetModule(this, Modules.SubscriptionManagement);
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Set in OnInit after base.OnInit, once the markup controls exist, so the title is in
            // place before load.
            this.DetailsTab.Title = Config<SubscriptionOfferConfig>.Current.DetailsTabTitle;
        }
    }
}
