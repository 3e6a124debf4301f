using Core.DBO.Entity.Security;
using norteNia.BLL;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки модуля.
	/// </summary>
	public class ModuleTabItem : EntityTabItem<Module>
	{
	}
}
