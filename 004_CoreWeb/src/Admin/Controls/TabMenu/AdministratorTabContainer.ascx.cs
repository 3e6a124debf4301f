using Core.DBO.Entity.Security;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Компонент контейнер для вкладок с объектом администратора.
	/// </summary>
	public class AdministratorTabContainer : EntityTabContainer<Administrator>
	{
	}
}
