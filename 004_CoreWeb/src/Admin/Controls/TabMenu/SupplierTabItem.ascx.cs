using Core.DBO.Entity.Products;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки поставщика.
	/// </summary>
	public class SupplierTabItem : EntityTabItem<Supplier>
	{
	}
}
