using Core.DBO.Entity.Subscriptions;
using norteNia.BLL;
using norteNia.Controls;
using norteNia.Core.Config.Constants;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки подписки.
	/// </summary>
	public class SubscriptionTabItem : EntityTabItem<Subscription>
	{
	}
}
