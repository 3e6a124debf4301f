using Core.DBO.Entity.Regions;
using Core.Web.Admin.PageElements;
using norteNia.Controls;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Компонент контейнер для вкладок с объектом адреса.
	/// </summary>
	public class AddressTabContainer : EntityTabContainer<Address>
	{
	}
}
