using Core.DBO.Entity.Customers;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки с объектом покупателя.
	/// </summary>
	public class CustomerTabItem : EntityTabItem<Customer>
	{
	}
}
