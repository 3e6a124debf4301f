using Core.DBO.Entity.Media;
using Core.Web.Admin.PageElements;
using norteNia.Controls;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Компонент контейнер для вкладок с объектом категории медиафайлов.
	/// </summary>
	public class MediaCategoryTabContainer : EntityTabContainer<MediaCategory>
	{
	}
}
