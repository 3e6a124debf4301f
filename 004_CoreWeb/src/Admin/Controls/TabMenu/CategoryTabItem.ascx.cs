using Core.DBO.Entity.Categories;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки категории.
	/// </summary>
	public class CategoryTabItem : EntityTabItem<Category>
	{
	}
}
