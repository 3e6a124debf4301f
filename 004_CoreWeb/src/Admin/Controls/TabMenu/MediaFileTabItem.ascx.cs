using Core.DBO.Entity.Media;
using norteNia.Controls;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки категории медиафайла.
	/// </summary>
	public class MediaFileTabItem : EntityTabItem<MediaFile>
	{
	}
}
