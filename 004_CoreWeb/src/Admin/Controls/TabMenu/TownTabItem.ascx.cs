using Core.DBO.Entity.Regions;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки города.
	/// </summary>
	public class TownTabItem : EntityTabItem<Town>
	{
	}
}
