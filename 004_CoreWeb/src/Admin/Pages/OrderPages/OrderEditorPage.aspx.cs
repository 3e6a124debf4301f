/*
 * Editing page for a payment order. It plugs the OrderEditor control into the generic editor page
 * base and sends a completed order to its client viewer instead of letting it be edited. It titles
 * the details and items tabs from the order configuration and puts an add-item button on the
 * vertical toolbar after the base buttons.
 */
using System.ComponentModel;
using Core.DBO.Config.Orders;
using Core.DBO.Entity.Orders;
using Core.Web.Objects.Actions.Orders;
using Core.Web.Objects.Controls;
using norteNia.BLL.Controls;
using norteNia.Controls.Tabs;
using norteNia.Core.Config.Constants;

namespace Core.Web.Admin.Pages.OrderPages
{

	[Description("Edit Order")]
	public partial class OrderEditorPage : CoreEditorPage<PaymentOrder>
	{

		#region Overriden Properties

		protected override IEditablePlaceHolder<PaymentOrder> Editor
		{
			get { return OrderEditor; }
		}

		public override int ModuleID
		{
			get { return (int)Core.DBO.Static.Modules.OrderManagement; }
		}

		#endregion

		protected override void OnInit(System.EventArgs e)
		{
			base.OnInit(e);

            // Checked after base.OnInit. A new order with no entity yet stays here, while a
            // completed one is redirected to its viewer with the same parent entity IDs.
            if (OrderEditor.Entity != null && OrderEditor.Entity.IsCompleted)
            {
                this.Response.Redirect(UrlBuilder.GetClientViewerUrl(typeof(PaymentOrder), OrderEditor.Entity.PaymentOrderID.Value,
                    UrlContext.ParentEntityIDs));
            }

            DetailsTab.Title = Config<PaymentOrderConfig>.Current.DetailsTabTitle;
            ItemsTab.Title = Config<PaymentOrderConfig>.Current.OrderItemsTitle;
		}

		protected override void AddActionButtons()
		{
			base.AddActionButtons();

            ActionButton addOrderItemButton = new ActionButton(new AddOrderItemAction(this));
            VerticalToolbar.AddButton(addOrderItemButton);
		}

	}

}
