/*
 * Plugs Subscription into the shared listing page through the SubscriptionListing control. It also
 * hides or shows the row checkbox column depending on the user's permission level.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
 
using Core.Web.Objects.Controls;
using Core.Web.Admin.Controls.Listing;
using Core.DBO.Entity;
using Core.Web.Objects.Actions;
using Core.DBO.Static;
using Core.Web.Objects.Utility;
using Core.DBO.Entity.Subscriptions;
using norteNia.Core.Security;

namespace Core.Web.Admin.Pages.SubscriptionPages
{
    public class SubscriptionListingPage : CoreListingPage<Subscription>
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel SubscriptionListingUpdatePanel;
        protected global::Core.Web.Admin.Controls.Listing.SubscriptionListing SubscriptionListing;

        protected override norteNia.BLL.Controls.ICollectionEditorControl<Subscription> Listing
        {
            get { return SubscriptionListing; }
        }

        public override int ModuleID
        {
            get { return (int)Modules.SubscriptionManagement; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Set after base.OnLoad, so it applies to this request once PagePermissions is known.
            // At exactly Read no checkboxes appear, and above Read they do.
            Listing.ShowCheckBoxColumn = this.PagePermissions > PermissionTypes.Read;
        }
    }
}
