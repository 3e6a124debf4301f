/*
 * Defines a per-row tree action that sends the browser to the editor of one order item, and it
 * applies only to PaymentOrderItem rows. DoAction reads the order held in the entity storage
 * through CurrentOrder. If an order exists, it builds the admin editor URL from that order's
 * PaymentOrderID and the item's ID and redirects. Otherwise it returns an Error result with a
 * fixed message.
 */
using norteNia.Controls.Collections.TreeColumns;
using Core.Web.Constants.UI;
using norteNia.Core.Config.Constants;
using norteNia.Controls.Collections.Config;
using Core.DBO.Entity.Orders;
using norteNia.Core.Config;
using System.Web;
using norteNia.BLL.Web;
using norteNia.BLL.Payment;
using norteNia.Core.Commands;
using norteNia.BLL.Web.UrlBuilding;

namespace Core.Web.Objects.Actions.Orders
{
    public class EditOrderItemDetailsAction : TreeAction<IOrderItem>
    {
        protected PaymentOrder CurrentOrder
        {
            get
            {
                PaymentOrder result = null;
                IEntityBean<PaymentOrder> bean = Global.EntityStorage.GetBean<PaymentOrder>();
                // A missing bean yields null instead of an exception, and DoAction treats that as
                // an undefined order.
                if (bean != null)
                    result = bean.CurrentItem;
                return result;
            }
        }

        public override bool Applicatable(IOrderItem item)
        {
            return item is PaymentOrderItem;
        }

        public override CommandResultInfo DoAction(IOrderItem item)
        {
            CommandResultInfo result = new CommandResultInfo(CommandResults.Success);
            if (CurrentOrder != null)
            {
                IEntityUrlBuilder builder = Global.AdminUrlFactory.CreateBuilder();
                // Response.Redirect with only a URL ends the current response, so the Success
                // result below is normally not returned from this branch.
                HttpContext.Current.Response.Redirect(
                    builder.GetClientEditorUrl<PaymentOrderItem, PaymentOrder>(CurrentOrder.PaymentOrderID, item.ID));
            }
            else
            {
                result.Result = CommandResults.Error;
                result.Description = "Order is not defined.";
            }
            return result;
        }

        public EditOrderItemDetailsAction()
        {
            ActionTemplate = Config<TreeControlConfig>.Current.EditActionTemplate;
            ActionPattern = Config<TreeControlConfig>.Current.EditActionPattern;
            Title = ActionsUI.Current.GoToEditPageActionTitle;
            Description = ActionsUI.Current.GoToEditPageActionDescription;
        }
    }
}
