/*
 * Lists the offers of one parent Subscription. It loads the parent from the URL context, runs the
 * offer URL and storage validators, and builds the offer breadcrumbs. It adds new and
 * delete-selected buttons to whichever of the top and bottom toolbars exist, plus a button that
 * goes back to the parent viewer. Row checkboxes appear only for users with more than read
 * permission.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using Core.Web.Objects.Controls;
using Core.DBO.Entity;
using Core.Web.Admin.Controls.Listing;
using Core.Web.Objects.Actions;
using Core.DBO.Static;
using Core.Web.Objects.Utility;
using Core.DBO.Entity.Subscriptions;
using norteNia.Core.Config.Constants;
using Core.DBO.Config.Subscriptions;
using norteNia.Core.Security;

namespace Core.Web.Admin.Pages.SubscriptionOfferPages
{
    public class SubscriptionOfferListingPage : CoreListingPage<SubscriptionOffer>
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel SubscriptionOfferListingUpdatePanel;
        protected global::Core.Web.Admin.Controls.Listing.SubscriptionOfferListing SubscriptionOfferListing;
        protected global::Core.Web.Admin.Controls.VerticalToolbar VerticalToolbar;

        protected override norteNia.BLL.Controls.ICollectionEditorControl<SubscriptionOffer> Listing
        {
            get { return SubscriptionOfferListing; }
        }

        public override int ModuleID
        {
            get { return (int)Modules.SubscriptionOfferManagement; }
        }

        /// <summary>
        /// The base implementation is not called, so these buttons replace the default set. The
        /// same two ActionButton instances go into both horizontal toolbars, and each toolbar is
        /// checked for null on its own. VerticalToolbar is used without a null check, so the page
        /// markup must supply it.
        /// </summary>
        protected override void AddActionButtons()
        {
            // Generic arguments give parent then child: the new offer is created under the current
            // Subscription, and EntityTitle supplies its label.
            var newAction = new ActionButton(new NewChildOnChildrenListingAction<Subscription,
                SubscriptionOffer>(this, EntityTitle));

            // Acts on the rows ticked in Listing, which is why the checkbox column below matters.
            var deleteAction = new ActionButton(new DeleteSelectedItemsAction<SubscriptionOffer>(Listing));

            if (this.TopToolbar != null)
            {
                this.TopToolbar.AddButton(newAction);
                this.TopToolbar.AddButton(deleteAction);
            }

            if (this.BottomToolbar != null)
            {
                this.BottomToolbar.AddButton(newAction);
                this.BottomToolbar.AddButton(deleteAction);
            }

            var parentViewerButton = new ActionButton(new GoToParentViewerAction<Subscription>(this));

            this.VerticalToolbar.AddButton(parentViewerButton);
        }

        /// <summary>
        /// After the base step, loads the parent Subscription whose ID comes from the URL context.
        /// Reading .Value assumes that ID is present.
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

            MenuAssistant.Instance.SetModule(this, Modules.SubscriptionManagement);
            // Compares permission levels by their ordering: a user with exactly Read sees no
            // checkboxes, and any higher level shows them so rows can be selected for deletion.
            Listing.ShowCheckBoxColumn = this.PagePermissions > PermissionTypes.Read;
        }
    }
}
