using Core.DBO.Entity.Security;
using norteNia.BLL;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки привилегий.
	/// </summary>
	public class PermissionsTabItem : EntityTabItem<Module>
	{
	}
}
