using Core.DBO.Entity.Customers;
using Core.Web.Admin.PageElements;
using norteNia.Controls;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Компонент контейнер для вкладок с объектом источника откуда узнали.
	/// </summary>
	public class AdvertisementSourceTabContainer : EntityTabContainer<AdvertisementSource>
	{
	}
}
