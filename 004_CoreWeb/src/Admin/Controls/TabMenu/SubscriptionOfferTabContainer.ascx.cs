using Core.DBO.Entity.Content;
using Core.DBO.Entity.Subscriptions;
using Core.Web.Admin.PageElements;
using norteNia.Controls;
using norteNia.Validation;

namespace Core.Web.Admin.Controls.TabMenu
{
	/// <summary>
	/// Компонент контейнер для вкладок с объектом предложения рассылки.
	/// </summary>
	public class SubscriptionOfferTabContainer : EntityTabContainer<SubscriptionOffer>
	{
	}
}
