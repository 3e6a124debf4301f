using Core.DBO.Entity.Discount;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки промо-кода.
	/// </summary>
	public class DiscountCodeTabItem : EntityTabItem<DiscountCode>
	{
	}
}
