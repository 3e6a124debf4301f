using Core.DBO.Entity.Customers;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки отзыва.
	/// </summary>
	public class ReviewTabItem : EntityTabItem<Review>
	{
	}
}
