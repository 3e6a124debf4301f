/*
 * Builds the order item hierarchy. Each PaymentOrderItem matching the criteria becomes a child of
 * the root, and the sub-items of complex items are nested beneath them recursively.
 */
namespace Core.Web.Admin.Controls.Trees
{
  using System.Collections.Generic;
  using Core.DBO.Entity.Orders;
  using norteNia.BLL.Payment;
  using norteNia.Core.Model;
  using norteNia.DAL.BusinessObjects;

  public class OrderItemsTreeModel : AbstractTree<IOrderItem>
  {
    public override void BuildTree(object criteria)
    {
      // Clearing first lets BuildTree run repeatedly without duplicating nodes.
      this.Root.Childs.Clear();

      // Criteria that are not an ICriterion reach GetItems as null.
      List<PaymentOrderItem> paymentOrderItems = Factory<PaymentOrderItem>.Current.GetItems(criteria as norteNia.DAL.Queries.Expressions.ICriterion);

      foreach (PaymentOrderItem orderItem in paymentOrderItems)
      {
        TreeNode<IOrderItem> node = new TreeNode<IOrderItem>(orderItem) { Parent = this.Root };
        this.Root.Childs.Add(node);
        this.AppendSubItems(node);
      }
    }

    protected virtual void AppendSubItems(TreeNode<IOrderItem> node)
    {
      // Recursion follows SubItems to any depth and stops at non-complex items. For example, a
      // complex kit with two simple parts yields one node with two leaf children.
      if (node.Value.IsComplex)
      {
        foreach (IOrderItem subItem in node.Value.SubItems)
        {
          TreeNode<IOrderItem> subNode = new TreeNode<IOrderItem>(subItem) { Parent = node };
          node.Childs.Add(subNode);
          AppendSubItems(subNode);
        }
      }
    }
  }
}
