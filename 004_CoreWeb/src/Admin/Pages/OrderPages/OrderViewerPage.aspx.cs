/*
 * Read-only order details page that offers edit actions only while the order is pending.
 */
using System.ComponentModel;
using Core.DBO.Entity.Orders;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Actions.Orders;
using Core.Web.Objects.Controls;
using norteNia.BLL.Controls;

namespace Core.Web.Admin.Pages.OrderPages
{

	[Description("Order details")]
	public partial class OrderViewerPage : CoreViewerPage<PaymentOrder>
	{

		#region Overriden Properties

		protected override IViewerControl<PaymentOrder> Viewer
		{
			get { return OrderViewer; }
		}

		public override int ModuleID
		{
			get { return (int)Core.DBO.Static.Modules.OrderManagement; }
		}

		#endregion

		protected override void AddActionButtons()
		{
            // No base buttons are added, so a non-pending order gets an empty vertical toolbar and
            // a pending one gets Edit order and Edit items. The viewer's entity is used without a
            // null check, so it must already be loaded.
            if (OrderViewer.Entity.IsPending)
            {
                GoToEditorPageAction editAction = new GoToEditorPageAction(this);
                ActionButton editOrderButton = new ActionButton(editAction);
                VerticalToolbar.AddButton(editOrderButton);

                ActionButton editOrderItemsButton = new ActionButton(new EditOrderItemsAction(this));
                VerticalToolbar.AddButton(editOrderItemsButton);
            }
		}

	}
}
