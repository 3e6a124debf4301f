/*
 * Defines the action that adds a PaymentOrderItem to the current PaymentOrder. Beyond the
 * inherited AddChildOnParentDetailsAction rules, it is shown only while PaymentOrderService
 * reports that the order's items are editable.
 */
using norteNia.Core.Security;
using norteNia.BLL.Web;
using Core.DBO.Entity.Orders;
using Core.Web.Constants.UI;
using norteNia.Core.Config.Constants;
using norteNia.BLL.Actions;
using Core.DBO.Service.Orders;
using norteNia.DAL.BusinessObjects;

namespace Core.Web.Objects.Actions.Orders
{
    public class AddOrderItemAction : AddChildOnParentDetailsAction<PaymentOrder, PaymentOrderItem>
    {
        public AddOrderItemAction(IManagementController controller)
            : base(controller)
        {
            ActionDescription = new ActionDescription(
                ActionsUI.Current.AddOrderItemActionTitle, 
                ActionsUI.Current.AddOrderItemActionDescription, 
                ImageCollection.AddOrderItem);
        }

        public override bool Visible
        {
            get
            {
                if (!base.Visible)
                    return false;
                PaymentOrder current = Global.EntityStorage.GetBean<PaymentOrder>().CurrentItem;
                // A null current item means no order is loaded in the storage, so the action is
                // hidden before the service would be called with it.
                if (current == null)
                    return false;
                return PaymentOrderService.Instance.OrderItemsAreEditable(current);
            }
        }
    }
}
