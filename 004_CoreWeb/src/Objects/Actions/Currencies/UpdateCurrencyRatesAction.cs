/*
 * Two collection actions that share the same configured title, description and image: one for
 * currency rates and one for currencies. Each casts its collection to the matching concrete
 * listing control and asks that control to update the selected currencies.
 */
using Core.DBO.Entity.Currencies;
using Core.Web.Admin.Controls.Listing;
using norteNia.BLL.Controls;
using norteNia.Core.Config.Constants;
using Core.Web.Constants.UI;

namespace Core.Web.Objects.Actions.Currencies
{
	public class UpdateCurrencyRatesAction : CollectionAction<CurrencyRate>
	{
		public UpdateCurrencyRatesAction(ICollectionEditorControl<CurrencyRate> collection) : 
			base(collection)
		{
			ActionDescription =
				new norteNia.BLL.Actions.ActionDescription(Config<ActionsUI>.Current.UpdateCurrencyRatesTitle, Config<ActionsUI>.Current.UpdateCurrencyRatesDescription, ImageCollection.UpdateCurrencyRates);
		}
		public override void DoAction()
		{
			// The collection must be a CurrencyRateListing; otherwise the as-cast gives null and
			// the next call throws.
			var cl = Collection as CurrencyRateListing;
			cl.UpdateSelectedCurrencies();
		}
	}
	public class UpdateCurrenciesAction : CollectionAction<Currency>
	{
		public UpdateCurrenciesAction(ICollectionEditorControl<Currency> collection) :
			base(collection)
		{
			ActionDescription =
				new norteNia.BLL.Actions.ActionDescription(Config<ActionsUI>.Current.UpdateCurrencyRatesTitle, Config<ActionsUI>.Current.UpdateCurrencyRatesDescription, ImageCollection.UpdateCurrencyRates);
		}
		public override void DoAction()
		{
			// Same precondition here: the collection must be a CurrencyListing.
			var cl = Collection as CurrencyListing;
			cl.UpdateSelectedCurrencies();
		}
	}
}
