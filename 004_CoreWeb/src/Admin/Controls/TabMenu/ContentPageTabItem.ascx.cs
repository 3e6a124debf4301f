using Core.DBO.Entity.Content;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки с объектом страницы контента.
	/// </summary>
	public class ContentPageTabItem : EntityTabItem<ContentPage>
	{
	}
}
