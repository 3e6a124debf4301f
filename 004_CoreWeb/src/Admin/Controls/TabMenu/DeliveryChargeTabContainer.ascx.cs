using Core.DBO.Entity.Delivery;
using Core.Web.Admin.PageElements;
using norteNia.Controls;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Компонент контейнер для вкладок с объектом способа доставки.
	/// </summary>
	public class DeliveryChargeTabContainer : EntityTabContainer<DeliveryCharge>
	{
	}
}
