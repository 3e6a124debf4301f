using Core.DBO.Entity.ProductKits;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки комплекта товаров.
	/// </summary>
	public class ProductKitTabItem : EntityTabItem<ProductKit>
	{
	}
}
