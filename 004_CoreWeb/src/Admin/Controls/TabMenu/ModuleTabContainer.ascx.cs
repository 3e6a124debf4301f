using Core.DBO.Entity.Security;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Компонент контейнер для вкладок с объектом модуля.
	/// </summary>
	public class ModuleTabContainer : EntityTabContainer<Module>
	{
	}
}
