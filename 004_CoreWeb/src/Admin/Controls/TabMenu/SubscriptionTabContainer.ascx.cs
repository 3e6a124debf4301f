using Core.DBO.Entity.Subscriptions;
using Core.Web.Admin.PageElements;
using norteNia.Controls;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Компонент контейнер для вкладок с объектом подписки.
	/// </summary>
	public class SubscriptionTabContainer : EntityTabContainer<Subscription>
	{
	}
}
