using Core.DBO.Entity.Regions;
using Core.Web.Admin.PageElements;
using norteNia.Controls;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Компонент контейнер для вкладок с объектом области.
	/// </summary>
	public class CountyTabContainer : EntityTabContainer<County>
	{
	}
}
