using Core.DBO.Entity.Products;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки детали файла товара.
	/// </summary>
	public class ProductFileTabItem : EntityTabItem<ProductFile>
	{
	}
}
