/*
 * Defines a per-row tree action that deletes one order item. It applies only to rows that are
 * PaymentOrderItem instances and asks for confirmation using the item's EntityTitle. On execution
 * it removes the row from the tree, then deletes the ProductKitAssemblyItem records whose
 * PaymentOrderItem ID matches the item, then deletes the order item itself. The method returns the
 * result of that last deletion.
 */
using norteNia.BLL.Actions;
using norteNia.Controls.Collections.TreeColumns;
using norteNia.Core.Config;
using norteNia.Core.Config.Constants;
using norteNia.Controls.Collections.Config;
using norteNia.BLL.Payment;
using Core.DBO.Entity.Orders;
using Core.Web.Constants.UI;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.Core.Commands;

namespace Core.Web.Objects.Actions.Orders
{
    public class DeleteOrderItemAction:TreeAction<IOrderItem>
    {
        public override bool Applicatable(IOrderItem item)
        {
            return item is PaymentOrderItem;
        }

        public override CommandResultInfo DoAction(IOrderItem item)
        {
            Tree.RemoveItem(item.ID);
            // The result of this dependent delete is not inspected; only the order item deletion
            // below decides what the caller sees.
            Factory<ProductKitAssemblyItem>.Current.Delete(Expression.Equal("PaymentOrderItem.PaymentOrderItemID", item.ID));
            return Factory<PaymentOrderItem>.Current.Delete(item.ID);
        }

        public override string GetConfirmationMessage(IOrderItem item)
        {
            return string.Format(UI.Current.DeleteConfirmationMessageTemplate, item.EntityTitle);
        }

        public DeleteOrderItemAction()
        {
            ActionTemplate = Config<TreeControlConfig>.Current.DeleteActionTemplate;
            ActionPattern = Config<TreeControlConfig>.Current.DeleteActionPattern;
            Title = ActionsUI.Current.DeleteActionTitle;
            Description = ActionsUI.Current.DeleteActionTitle;
        }
    }
}
