using Core.DBO.Entity.Subscriptions;
using norteNia.Controls;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Класс определяет функционал вкладки предложения рассылки.
	/// </summary>
	public class SubscriptionOfferTabItem : EntityTabItem<SubscriptionOffer>
	{
	}
}
