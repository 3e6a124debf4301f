using Core.DBO.Entity.Emails;
using Core.Web.Admin.PageElements;
using norteNia.Controls;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Компонент контейнер для вкладок с объектом письма.
	/// </summary>
	public class EmailLetterTabContainer : EntityTabContainer<EmailLetter>
	{
	}
}
