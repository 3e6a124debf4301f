using Core.DBO.Entity.Media;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки категории медиафайлов.
	/// </summary>
	public class MediaCategoryTabItem : EntityTabItem<MediaCategory>
	{
	}
}
