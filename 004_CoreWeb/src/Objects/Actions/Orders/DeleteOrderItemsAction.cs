/*
 * Configures the inherited delete-selected-tree-items action for order items. It sets the shared
 * delete title, an order-item-specific tooltip and the Delete image, and sets no disabled image or
 * tooltip.
 */
using norteNia.Core.Config.Constants;
using norteNia.BLL.Actions;
using norteNia.BLL.Payment;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions.Orders
{
    public class DeleteOrderItemsAction : DeleteTreeSelectedItems<IOrderItem>
    {
        public DeleteOrderItemsAction()
        {
            ActionDescription = new ActionDescription();
            ActionDescription.Title = ActionsUI.Current.DeleteActionTitle;
            ActionDescription.EnabledTooltip = ActionsUI.Current.DeleteSelectedOrderItems;
            ActionDescription.EnabledImage = ImageCollection.Delete;
        }
    }
}
