/*
 * Viewer page for a payment order item under a parent PaymentOrder from the URL context. It loads
 * the parent order into entity storage, uses the shared order-item breadcrumbs and validators, and
 * marks order management in the menu. Its only button, an edit link, appears only while the parent
 * order is pending, matching the editor page's redirect of non-pending items.
 */
using System.Collections.Generic;
using Core.DBO.Entity.Orders;
using Core.DBO.Static;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility;
using norteNia.BLL.Controls;
using norteNia.BLL.Web.UrlBuilding;

namespace Core.Web.Admin.Pages.OrderItemPages
{
    public partial class OrderItemViewerPage : CoreViewerPage<PaymentOrderItem>
    {
        /// <summary>
        /// Gets the viewer control.
        /// </summary>
        /// <value>The viewer.</value>
        protected override IViewerControl<PaymentOrderItem> Viewer
        {
            get
            {
                return OrderItemViewer;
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
            // .Value throws when the URL context lacks a PaymentOrder parent ID, as on the other
            // order-item pages.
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
            MenuAssistant.Instance.SetModule(this, Modules.OrderManagement);
        }

        /// <summary>
        /// The base is not called. The vertical toolbar gets an edit button only when the item has
        /// a parent order that is pending, and otherwise this method adds no buttons.
        /// </summary>
        protected override void AddActionButtons()
        {
            if (OrderItemViewer.Entity.PaymentOrder != null && OrderItemViewer.Entity.PaymentOrder.IsPending)
            {
                GoToEditorPageAction editAction = new GoToEditorPageAction(this);
                ActionButton result = new ActionButton(editAction);
                if (VerticalToolbar != null)
                {
                    VerticalToolbar.AddButton(result);
                }
            }
        }
    }
}
