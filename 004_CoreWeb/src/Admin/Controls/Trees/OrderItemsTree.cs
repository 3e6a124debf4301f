/*
 * Shows and edits the items of the payment order held in the global entity storage. At init it
 * limits the tree to that order's items and hooks item clicks to redirect to the item viewer. For
 * an order that is not completed, it adds a button that shows or hides a product lookup, plus a
 * delete action bound to the tree. Picking a product in the lookup saves a new order item copied
 * from it and reloads the tree.
 */
namespace Core.Web.Admin.Controls.Trees
{
  using System;
  using norteNia.BLL.Controls;
  using Core.DBO.Entity.Orders;
  using Core.Web.Admin.PageElements;
  using norteNia.Controls;
  using Core.Web.Objects.Controls;
  using norteNia.BLL.Actions;
  using Core.Web.Objects.Actions;
  using norteNia.DAL.BusinessObjects;
  using Core.DBO.Entity.Products;
  using Core.Web.Objects.Actions.Orders;
  using norteNia.Core.Config.Constants;
  using Core.Web.Constants.UI;
  using norteNia.Core.EventArguments;
  using Core.DBO.Service.Orders;
  using norteNia.DAL.Queries.Expressions;

  public class OrderItemsTree : BaseControl, IStatelessControl
  {
    protected ActionResultView CustomActionResult;

    protected OrderItemsTreeView Tree;

    protected SimpleLookup ProductsLookup;

    protected HorizontalButtonsPanel Buttons;

    /// <summary>
    /// Read from the PaymentOrder bean on every access; null when the storage has no bean for that
    /// type.
    /// </summary>
    protected PaymentOrder CurrentOrder
    {
      get
      {
        PaymentOrder order = null;
        norteNia.BLL.Web.IEntityBean<PaymentOrder> bean = Global.EntityStorage.GetBean<PaymentOrder>();

        if (bean != null)
        {
          order = bean.CurrentItem;
        }

        return order;
      }
    }

    public void ForceDataBind()
    {
      this.Tree.RetrieveData();
    }

    protected override void OnInit(EventArgs e)
    {
      this.CustomActionResult.ActionResultSource = this.Tree;
      PaymentOrder order = this.CurrentOrder;
      
      // Without an order the tree keeps whatever condition it already had.
      if (order != null)
      {
        // For example, order ID 42 limits the tree to items whose PaymentOrder.PaymentOrderID
        // equals 42.
        this.Tree.Condition = Expression.Equal("PaymentOrder.PaymentOrderID", order.PaymentOrderID);
      }

      this.Tree.ItemClicked += this.Tree_ItemClicked;
      this.ProductsLookup.SelectedItemChanged += this.ProductSelectedHandler;

      this.AddOrderItemsActions();

      base.OnInit(e);
    }

    private void Tree_ItemClicked(object sender, EventArgs<norteNia.BLL.Payment.IOrderItem> e)
    {
      // Only PaymentOrderItem entries navigate; other IOrderItem implementations are ignored. The
      // single-argument Redirect ends the current response.
      if (e.Item is PaymentOrderItem)
      {
        norteNia.BLL.Web.UrlBuilding.IEntityUrlBuilder urlBuilder = Global.AdminUrlFactory.CreateBuilder();
        this.Response.Redirect(urlBuilder.GetClientViewerUrl<PaymentOrderItem, PaymentOrder>(CurrentOrder.ID, e.Item.ID));
      }
    }

    protected void ProductSelectedHandler(object sender, EventArgs e)
    {
      // The as cast gives null for an empty selection or a non-Product value, and then nothing is
      // saved.
      Product product = this.ProductsLookup.SelectedValue as Product;

      if (product != null)
      {
        // Product fields are copied as they are at this moment, with quantity 1, and the new item
        // is linked to the current order.
        PaymentOrderItem orderItem = new PaymentOrderItem()
        {
          Product = product,
          Reference = product.Reference,
          Title = product.Title,
          Description = product.Description,
          Price = product.Price,
          Quantity = 1,
          IsDigital = product.IsDigital,
          IncludeVAT = product.IncludeVAT,
          PaymentOrder = this.CurrentOrder,
          IsComplex = false
        };

        orderItem.Save();
        // Reloads the tree so the saved item appears in this same request.
        this.Tree.RetrieveData();
      }
    }

    private void AddOrderItemsActions()
    {
      if (this.Buttons != null)
      {
        PaymentOrder order = this.CurrentOrder;

        // Completed orders, and pages with no current order, get neither button.
        if (order != null && !order.IsCompleted)
        {
          IActionDescription addActionDescription = new ActionDescription();
          addActionDescription.Title = Config<ActionsUI>.Current.NewActionTitle;
          addActionDescription.EnabledTooltip = Config<ActionsUI>.Current.NewProductKitItemDescription;
          ActionButton addButton = new ActionButton(new ClientSideAction() { ActionDescription = addActionDescription });
          // The button runs client-side only and just toggles the product lookup; the lookup's
          // selection change is then handled by ProductSelectedHandler.
          addButton.OnClick = this.ProductsLookup.ShowHideReference;
          addButton.IsServerSide = false;
          this.Buttons.AddButton(addButton);

          // The delete action is given the tree it operates on.
          DeleteOrderItemsAction deleteAction = new DeleteOrderItemsAction()
          {
            Tree = this.Tree
          };

          this.Buttons.AddButton(new ActionButton(deleteAction));
        }
      }
    }
  }
}
