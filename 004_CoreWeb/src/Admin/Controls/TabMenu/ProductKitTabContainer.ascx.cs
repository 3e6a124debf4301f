using Core.DBO.Entity.ProductKits;
using Core.Web.Admin.PageElements;
using norteNia.Controls;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Компонент контейнер для вкладок с объектом комплекта товаров.
	/// </summary>
	public class ProductKitTabContainer : EntityTabContainer<ProductKit>
	{
	}
}
