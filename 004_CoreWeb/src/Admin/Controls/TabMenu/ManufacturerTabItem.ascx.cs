using Core.DBO.Entity.Products;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки производителя.
	/// </summary>
	public class ManufacturerTabItem : EntityTabItem<Manufacturer>
	{
	}
}
