using Core.DBO.Entity.Security;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки администратора.
	/// </summary>
	public class AdministratorTabItem : EntityTabItem<Administrator>
	{
	}
}
