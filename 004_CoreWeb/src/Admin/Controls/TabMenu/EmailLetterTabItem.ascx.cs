using Core.DBO.Entity.Emails;
using norteNia.Controls;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки письма.
	/// </summary>
	public class EmailLetterTabItem : EntityTabItem<EmailLetter>
	{
	}
}
