using Core.DBO.Entity.Delivery;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки способа доставки.
	/// </summary>
	public class DeliveryChargeTabItem : EntityTabItem<DeliveryCharge>
	{
	}
}
