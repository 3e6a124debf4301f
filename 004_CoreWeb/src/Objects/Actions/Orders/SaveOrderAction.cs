/*
 * Provides the generic save action for payment orders, hidden once the current order in the entity
 * storage is completed.
 */
using norteNia.BLL.Controls;
using norteNia.BLL.Web;
using Core.DBO.Entity.Orders;

namespace Core.Web.Objects.Actions.Orders
{
	public class SaveOrderAction : SaveAction<PaymentOrder>
	{
		private readonly IEntityStorage entityStorage;

		public SaveOrderAction(IEditablePlaceHolder<PaymentOrder> editor, IEntityStorage entityStorage)
			: base(editor)
		{
			this.entityStorage = entityStorage;
		}

		public override bool Visible
		{
			get
			{
				if (!base.Visible)
				{
					return false;
				}

				// Visibility depends on the current order's IsCompleted flag, and only once base
				// visibility passes.
				PaymentOrder order = this.entityStorage.GetBean<PaymentOrder>().CurrentItem;
				return !order.IsCompleted;
			}
		}
	}
}
