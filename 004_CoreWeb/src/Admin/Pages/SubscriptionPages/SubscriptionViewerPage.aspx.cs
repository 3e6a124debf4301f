/*
 * Read-only view of a Subscription, shown through the SubscriptionViewer control. After the base
 * toolbar buttons it adds two offer actions to the vertical toolbar: one to add an offer and one
 * to list the subscription's offers.
 */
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
using Core.Web.Admin.Controls.Listing;
using Core.DBO.Entity.Subscriptions;
using Core.Web.Admin.Controls.Binding.Subscriptions;
using Core.DBO.Config.Subscriptions;
using norteNia.Core.Config.Constants;
using System.Web.UI.WebControls;
using Core.Web.Admin.PageElements;
using Core.Web.Objects.Actions.Offers;

namespace Core.Web.Admin.Pages.SubscriptionPages
{
    public class SubscriptionViewerPage : CoreViewerPage<Subscription>
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel SubscriptionViewerUpdatePanel;
        protected global::Core.Web.Admin.Controls.Viewer.SubscriptionViewer SubscriptionViewer;
        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;

        protected override norteNia.BLL.Controls.IViewerControl<Subscription> Viewer
        {
            get { return SubscriptionViewer; }
        }

        public override int ModuleID
        {
            get { return (int)Modules.SubscriptionManagement; }
        }

        /// <summary>
        /// Base buttons are added first, so the offer buttons follow them in toolbar order.
        /// </summary>
        protected override void AddActionButtons()
        {
            base.AddActionButtons();

            var addOfferButton = new ActionButton(new AddOfferAction(this));

            var viewOffersButton = new ActionButton(new ViewOffersAction(this));

            // Both buttons go only on the vertical toolbar; this page does not add them to the
            // horizontal toolbars.
            this.VerticalToolbar.AddButton(addOfferButton);
            this.VerticalToolbar.AddButton(viewOffersButton);
        }
    }
}
