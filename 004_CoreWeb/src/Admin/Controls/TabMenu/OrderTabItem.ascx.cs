using Core.DBO.Entity.Orders;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки заказа.
	/// </summary>
	public class OrderTabItem : EntityTabItem<PaymentOrder>
	{
	}
}
