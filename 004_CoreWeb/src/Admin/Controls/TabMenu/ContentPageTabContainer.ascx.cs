using Core.DBO.Entity.Content;
using Core.Web.Admin.PageElements;
using norteNia.Controls;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Компонент контейнер для вкладок с объектом страницы контента.
	/// </summary>
	public class ContentPageTabContainer : EntityTabContainer<ContentPage>
	{
    }
}
