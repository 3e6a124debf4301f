using Core.DBO.Entity.Categories;
using Core.Web.Admin.PageElements;
using norteNia.Controls;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Компонент контейнер для вкладок с объектом категории.
	/// </summary>
	public class CategoryTabContainer : EntityTabContainer<Category>
	{
	}
}
