using Core.DBO.Entity.SiteOptions;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
    /// <summary>
    /// Класс определяет функционал вкладки сайта.
    /// </summary>
    public class SiteTabItem : EntityTabItem<Core.DBO.Entity.SiteOptions.Site>
	{
	}
}
