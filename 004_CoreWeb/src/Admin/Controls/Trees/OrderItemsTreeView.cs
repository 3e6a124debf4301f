/*
 * Tree view for order items that pairs OrderItemsTreeModel with OrderItemsTreeViewRenderer. It
 * deletes selected items together with their product kit assembly rows.
 */
namespace Core.Web.Admin.Controls.Trees
{
  using System.Web.UI.WebControls;
  using System.Collections.Generic;
  using norteNia.Core.Utilities;
  using norteNia.BLL.Web;
  using Core.DBO.Entity.Categories;
  using Core.Web.Objects.Controls;
  using norteNia.Controls.Collections;
  using Core.Web.Constants;
  using norteNia.DAL.BusinessObjects;
  using norteNia.DAL.Queries.Expressions;
  using norteNia.Controls.Renderers;
  using norteNia.Core.Commands;
  using norteNia.BLL.Payment;
  using Core.DBO.Entity.Orders;

  public class OrderItemsTreeView : AbstractTreeView<IOrderItem>
  {
    public override norteNia.Core.Model.AbstractTree<IOrderItem> CreateModel()
    {
      return new OrderItemsTreeModel();
    }

    public override norteNia.Controls.Renderers.IControlRenderer DefaultRenderer
    {
      get { return new OrderItemsTreeViewRenderer(); }
    }

    public override CommandResultInfo DeleteSelectedItems()
    {
      // The result starts as Error, so the caller gets Error when nothing is selected or when no
      // selected item is a PaymentOrderItem.
      CommandResultInfo result = new CommandResultInfo(CommandResults.Error);

      foreach (KeyValuePair<int, IOrderItem> item in this.SelectedItems)
      {
        base.RemoveItem(item.Value.ID);
        if (item.Value is PaymentOrderItem)
        {
          // Assembly rows that point at the item are deleted before the item itself.
          Factory<ProductKitAssemblyItem>.Current.Delete(
            Expression.Equal("PaymentOrderItem.PaymentOrderItemID", item.Value.ID));
          result = Factory<PaymentOrderItem>.Current.Delete(item.Value.ID);

          // The loop stops at the first failed delete and returns that result; items after it in
          // the selection are left untouched.
          if (!result.IsSuccess)
          {
            break;
          }
        }
      }

      return result;
    }
  }
}
