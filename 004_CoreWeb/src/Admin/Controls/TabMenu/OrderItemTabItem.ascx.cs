using Core.DBO.Entity.Orders;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки товара заказа.
	/// </summary>
	public class OrderItemTabItem : EntityTabItem<PaymentOrderItem>
	{
	}
}
