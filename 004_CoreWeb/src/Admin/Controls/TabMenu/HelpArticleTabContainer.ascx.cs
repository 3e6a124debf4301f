using Core.DBO.Entity.Helps;
using Core.Web.Admin.PageElements;
using norteNia.Controls;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
    /// <summary>
    /// Компонент контейнер для вкладок с объектом справочной статьи.
    /// </summary>
	public class HelpArticleTabContainer : EntityTabContainer<HelpArticle>
	{
	}
}
