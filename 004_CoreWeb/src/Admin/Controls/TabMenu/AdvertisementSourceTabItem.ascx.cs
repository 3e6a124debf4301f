using Core.DBO.Entity.Customers;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки источника откуда узнали.
	/// </summary>
	public class AdvertisementSourceTabItem : EntityTabItem<AdvertisementSource>
	{
	}
}
