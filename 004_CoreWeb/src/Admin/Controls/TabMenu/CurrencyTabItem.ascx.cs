using Core.DBO.Entity.Currencies;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки валюты.
	/// </summary>
	public class CurrencyTabItem : EntityTabItem<Currency>
	{
	}
}
