/*
 * Defines the action that adds an item on an order's item listing. NewChildOnChildrenListingAction
 * already requires a saved current order with a primary key. On top of that, this action is shown
 * only while PaymentOrderService reports that the order's items are editable.
 */
using norteNia.Core.Config;
using norteNia.Core.Config.Constants;
using Core.DBO.Config.Orders;
using Core.DBO.Entity.Orders;
using Core.DBO.Service.Orders;
using norteNia.DAL.BusinessObjects;
using norteNia.BLL.Web;

namespace Core.Web.Objects.Actions.Orders
{
    public class NewOrderItemAction : NewChildOnChildrenListingAction<PaymentOrder, PaymentOrderItem>
    {
        public NewOrderItemAction(IManagementController controller)
            : base(controller, Config<PaymentOrderItemConfig>.Current.EntityTitle)
        { }

        public override bool Visible
        {
            get
            {
                if (!base.Visible)
                    return false;
                // The order is fetched from the storage again here, after base.Visible has already
                // required it to be non-null, not new and keyed.
                PaymentOrder current = Global.EntityStorage.GetBean<PaymentOrder>().CurrentItem;
                if (current == null)
                    return false;
                return PaymentOrderService.Instance.OrderItemsAreEditable(current);
            }
        }
    }
}
