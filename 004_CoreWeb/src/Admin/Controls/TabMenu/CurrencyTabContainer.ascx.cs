using Core.DBO.Entity.Currencies;
using Core.Web.Admin.PageElements;
using norteNia.Controls;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Компонент контейнер для вкладок с объектом валюты.
	/// </summary>
	public class CurrencyTabContainer : EntityTabContainer<Currency>
	{
	}
}
