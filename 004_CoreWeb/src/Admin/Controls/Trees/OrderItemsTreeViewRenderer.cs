/*
 * Renders order items as a tree table with extra Reference, Quantity and Price columns. Click
 * handling and check boxes are limited to PaymentOrderItem nodes.
 */
namespace Core.Web.Admin.Controls.Trees
{
  using System.Web;
  using System.Web.UI;
  using Core.DBO.Config.Orders;
  using Core.DBO.Entity.Orders;
  using norteNia.BLL.Payment;
  using norteNia.Controls.Renderers;
  using norteNia.Core.Config.Constants;
  using norteNia.Core.Format;
  using norteNia.Core.Model;
  using norteNia.Core.Utilities;

  public class OrderItemsTreeViewRenderer : AbstractTreeViewRenderer<IOrderItem>
  {
    protected override void RenderDataColumnHeader(HtmlTextWriter writer)
    {
      base.RenderDataColumnHeader(writer);
      // These headers must stay in the same order as the cells written in RenderMainColumnContent.
      this.RenderHeaderColumn(writer, Config<PaymentOrderItemConfig>.Current.FieldStrings["Reference"]);
      this.RenderHeaderColumn(writer, Config<PaymentOrderItemConfig>.Current.FieldStrings["Quantity"]);
      this.RenderHeaderColumn(writer, Config<PaymentOrderItemConfig>.Current.FieldStrings["Price"]);
    }

    protected override void RenderMainColumnContent(HtmlTextWriter writer, norteNia.Core.Model.TreeNode<norteNia.BLL.Payment.IOrderItem> node, int nodeDepth)
    {
      base.RenderMainColumnContent(writer, node, nodeDepth);
      writer.RenderBeginTag(HtmlTextWriterTag.Td);
      // Reference goes through TextUtility.FormatText, while quantity is written as it is.
      writer.Write(TextUtility.FormatText(node.Value.Reference));
      writer.RenderEndTag();
      writer.RenderBeginTag(HtmlTextWriterTag.Td);
      writer.Write(node.Value.Quantity);
      writer.RenderEndTag();
      writer.RenderBeginTag(HtmlTextWriterTag.Td);
      // The explicit cast requires this renderer's FormatProvider to implement IMoneyFormatter;
      // otherwise it throws InvalidCastException.
      writer.Write(((IMoneyFormatter)this.FormatProvider).FormatMoney(node.Value.Price));
      writer.RenderEndTag();
    }

    protected override void RenderOnClickAttributes(HtmlTextWriter writer, TreeNode<IOrderItem> node)
    {
      // Other IOrderItem nodes render without click attributes and without a check box, so they
      // can't be opened or selected for deletion.
      if (node.Value is PaymentOrderItem)
      {
        base.RenderOnClickAttributes(writer, node);
      }
    }

    protected override bool ShowCheckBox(TreeNode<IOrderItem> node)
    {
      return node.Value is PaymentOrderItem;
    }
  }
}
