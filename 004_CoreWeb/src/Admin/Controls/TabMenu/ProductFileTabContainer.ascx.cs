using Core.DBO.Entity.Products;
using Core.Web.Admin.PageElements;
using norteNia.Controls;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Компонент контейнер для вкладок с объектом файла товара.
	/// </summary>
	public class ProductFileTabContainer : EntityTabContainer<ProductFile>
	{
	}
}
