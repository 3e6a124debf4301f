/*
 * Binds the generic CollectionLabel base to Currency entities, adding nothing.
 */
using Core.Web.Objects.Controls;
using Core.DBO.Entity.Currencies;


namespace Core.Web.Admin.Controls.CollectionLabels
{
	public class CurrencyRatesLabel : CollectionLabel<Currency>
	{
	}
}
