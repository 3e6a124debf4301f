/*
 * Editor page for a payment order item that sits under a parent PaymentOrder named in the URL
 * context. It loads that order into entity storage, builds order-item breadcrumbs, adds order-item
 * checks to URL and storage validation, and marks the order management module in the menu. Items
 * whose order is no longer pending cannot be edited here, because OnInit redirects them to their
 * viewer page.
 */
using System.Collections.Generic;
using Core.DBO.Config.Orders;
using Core.DBO.Entity.Orders;
using Core.DBO.Static;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility;
using norteNia.BLL.Controls;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Pages.OrderItemPages
{
    public partial class OrderItemEditorPage : CoreEditorPage<PaymentOrderItem>
    {
        /// <summary>
        /// Gets the editor control.
        /// </summary>
        /// <value>The editor.</value>
        protected override IEditablePlaceHolder<PaymentOrderItem> Editor
        {
            get
            {
                return OrderItemEditor;
            }
        }

        public override int ModuleID
        {
            get
            {
                return (int)Modules.OrderItemsManagement;
            }
        }

        protected override void UpdateEntityStorageByUrlContext()
        {
            base.UpdateEntityStorageByUrlContext();
            // The parent order ID is required: .Value throws InvalidOperationException when the
            // URL context yields no PaymentOrder parent ID.
            int orderID = UrlContextAssistant.GetParentIdFromUrlContext<PaymentOrder>(UrlContext).Value;
            base.UpdateEntityStorageByID<PaymentOrder>(orderID);
        }

        protected override List<BreadCrumbsItem> BuildBreadCrumbs()
        {
            return BreadCrumbsBuilder.BuildOrderItemBreadCrumbs(UrlBuilder, UrlContext);
        }

        protected override void ValidateUrlContext(IUrlContext context)
        {
            base.ValidateUrlContext(context);
            UrlContextValidator.ValidateOrderItemsUrlContext(this);
        }

        protected override void ValidateEntityStorage()
        {
            base.ValidateEntityStorage();
            EntityStorageValidator.ValidateOrderItemsEntityStorage(this);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // This highlights OrderManagement in the menu, not this page's own
            // OrderItemsManagement module ID.
            MenuAssistant.Instance.SetModule(this, Modules.OrderManagement);
        }

        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);
            // A null PaymentOrder skips the check. An item of a non-pending order is sent to its
            // viewer, and the redirect ends the response before the tab title is set.
            if (OrderItemEditor.Entity.PaymentOrder != null && !OrderItemEditor.Entity.PaymentOrder.IsPending)
            {
                Response.Redirect(UrlBuilder.GetClientViewerUrl(typeof(PaymentOrderItem),
                    OrderItemEditor.Entity.PaymentOrderItemID.Value, UrlContext.ParentEntityIDs));
            }

            PaymentOrderItemConfig config = Config<PaymentOrderItemConfig>.Current;
            DetailsTab.Title = config.DetailsTabTitle;
        }
    }
}
