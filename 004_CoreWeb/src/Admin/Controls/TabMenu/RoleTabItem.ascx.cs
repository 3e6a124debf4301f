using Core.DBO.Entity.Security;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки роли.
	/// </summary>
	public class RoleTabItem : EntityTabItem<AccountType>
	{
	}
}
