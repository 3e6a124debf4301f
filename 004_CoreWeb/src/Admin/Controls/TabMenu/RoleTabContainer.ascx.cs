using Core.DBO.Entity.Security;
using Core.Web.Admin.PageElements;
using norteNia.Controls;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Компонент контейнер для вкладок с объектом роли.
	/// </summary>
	public class RoleTabContainer : EntityTabContainer<AccountType>
	{
	}
}
