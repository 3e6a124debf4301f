using Core.DBO.Entity.AutoCompletionKeywords;
using Core.Web.Admin.PageElements;
using norteNia.BLL;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Компонент контейнер для вкладок с объектом ключевого слова автозавершения.
	/// </summary>
	public class AutoCompletionKeywordTabContainer : EntityTabContainer<AutoCompletionKeyword>
	{
	}
}
