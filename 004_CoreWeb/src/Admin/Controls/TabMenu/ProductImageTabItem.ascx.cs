using Core.DBO.Entity.Products;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки изображения товара.
	/// </summary>
	public class ProductImageTabItem : EntityTabItem<ProductImage>
	{
	}
}
