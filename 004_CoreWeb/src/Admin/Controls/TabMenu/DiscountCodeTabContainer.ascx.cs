using Core.DBO.Entity.Discount;
using Core.Web.Admin.PageElements;
using norteNia.Controls;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Компонент контейнер для вкладок с объектом промо-кода.
	/// </summary>
	public class DiscountCodeTabContainer : EntityTabContainer<DiscountCode>
	{
	}
}
