using Core.DBO.Entity.Orders;
using Core.Web.Admin.PageElements;
using norteNia.Controls;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Компонент контейнер для вкладок с объектом заказа.
	/// </summary>
	public class OrderTabContainer : EntityTabContainer<PaymentOrder>
	{
	}
}
