using Core.DBO.Entity.Helps;
using norteNia.BLL;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
    /// <summary>
    /// Класс определяет функционал вкладки справочной статьи.
    /// </summary>
	public class HelpArticleTabItem : EntityTabItem<HelpArticle>
	{

	}
}
