/*
 * Listing page for the items of one payment order, whose parent order ID comes from the URL
 * context and is loaded into entity storage. It shares the order-item breadcrumb and validation
 * helpers with the item editor and viewer pages. It marks order management in the menu and shows
 * row check boxes only above read permission. Its toolbars hold a new-item button plus go-to-order
 * and resend-links actions.
 */
using System.Collections.Generic;
using Core.DBO.Entity.Orders;
using Core.DBO.Static;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Actions.Orders;
using Core.Web.Objects.Controls;
using Core.Web.Objects.Utility;
using norteNia.BLL.Controls;
using norteNia.BLL.Web.UrlBuilding;
using norteNia.Core.Security;

namespace Core.Web.Admin.Pages.OrderItemPages
{
    public partial class OrderItemListingPage : CoreListingPage<PaymentOrderItem>
    {
        /// <summary>
        /// Gets the listing wrapper.
        /// </summary>
        /// <value>The listing wrapper.</value>
        protected override ICollectionEditorControl<PaymentOrderItem> Listing
        {
            get
            {
                return OrderItemListing;
            }
        }

        public override int ModuleID
        {
            get
            {
                return (int)Modules.OrderItemsManagement;
            }
        }

        /// <summary>
        /// This replaces the base buttons entirely. One new-item button instance is shared by the
        /// top and bottom toolbars, and each toolbar is skipped when null.
        /// </summary>
        protected override void AddActionButtons()
        {
            ActionButton newOrderItemAction = new ActionButton(new NewOrderItemAction(this));

            if (TopToolbar != null)
            {
                TopToolbar.AddButton(newOrderItemAction);
            }

            if (BottomToolbar != null)
            {
                BottomToolbar.AddButton(newOrderItemAction);
            }

            // The parent-order and resend-links actions go only to the vertical toolbar, which
            // this page declares itself.
            ActionButton gotoParentViewer = new ActionButton(new GoToParentViewerAction<PaymentOrder>(this));
            ActionButton resendLinksAction = new ActionButton(new ResendLinksAction(this, this));
            VerticalToolbar.AddButton(gotoParentViewer);
            VerticalToolbar.AddButton(resendLinksAction);
        }


        protected override void UpdateEntityStorageByUrlContext()
        {
            base.UpdateEntityStorageByUrlContext();
            // As on the editor page, a URL context without a PaymentOrder parent makes .Value
            // throw before any order is stored.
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
            // Row check boxes appear only for permissions ranking above Read.
            Listing.ShowCheckBoxColumn = PagePermissions > PermissionTypes.Read;
        }
    }
}
