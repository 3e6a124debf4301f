using Core.DBO.Entity.AutoCompletionKeywords;
using norteNia.Controls;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки ключевого слова автозавершения.
	/// </summary>
	public class AutoCompletionKeywordTabItem : EntityTabItem<AutoCompletionKeyword>
	{
	}
}
