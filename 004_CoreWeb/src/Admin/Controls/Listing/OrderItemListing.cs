/*
 * Lists the items of the order currently held in the entity storage, and each data retrieval
 * filters items by that order's ID. The action and checkbox columns are shown only while the
 * payment order service reports the order's items as editable. This is checked at init and again
 * whenever the stored current order changes.
 */
using System;
using System.Web.UI.WebControls;
using norteNia.Core.Security;
using norteNia.Controls;
using norteNia.Core.EventArguments;
using norteNia.DAL.Queries.Expressions;
using norteNia.BLL.Web;
using Core.DBO.Entity.Orders;
using Core.DBO.Service.Orders;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Listing
{
    public class OrderItemListing : CoreListingControl<PaymentOrderItem>
    {
        protected FilterTextBox SearchBox;
        private IEntityBean<PaymentOrder> EntityBean
        {
            get { return Global.EntityStorage.GetBean<PaymentOrder>(); }
        }

        public PaymentOrder CurrentOrder
        {
            // Null if the storage has no order entry.
            get { return EntityBean != null ? EntityBean.CurrentItem : null; }
        }

        public int CurrentOrderID
        {
            get
            {
                // -1 is returned when there is no current order or it has no ID, and the item
                // filter is then built with -1.
                var res = -1;
                PaymentOrder order = CurrentOrder;
                if (order != null &&
                    order.PaymentOrderID != null)
                {
                    res = (int) order.PaymentOrderID;
                }
                return res;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            if (EntityBean != null)
            {
                // Without this subscription, the columns would keep the editability of whatever
                // order was current at init.
                EntityBean.AddCurrentItemChangedHandler(CurrentOrderChangedHandler);
            }

            CheckItemsButtonAvailability();
        }

        private void CurrentOrderChangedHandler(object sender,
                                                EventArgs<PaymentOrder> e)
        {
            CheckItemsButtonAvailability();
        }

        protected void OrderItemsDataRetriving(object sender,
                                               EventArgs e)
        {
            DefaultCondition = Expression.Equal("PaymentOrder.PaymentOrderID", CurrentOrderID);
        }

        private void CheckItemsButtonAvailability()
        {
            // With no current order, the grid's action and checkbox column settings are left
            // unchanged.
            if (CurrentOrder != null)
            {
                bool itemsAreEditable = PaymentOrderService.Instance.OrderItemsAreEditable(CurrentOrder);
                Grid.ShowActionColumns = itemsAreEditable;
                Grid.ShowCheckBoxColumn = itemsAreEditable;
            }
        }
    }
}
