using System.Collections.Generic;
using norteNia.Core.Commands;
using Core.DBO.Entity.Currencies;

namespace Core.Web.Objects.Currencies
{
    /// <summary>
    /// Updates stored exchange rates from a rates provider.
    /// </summary>
    public interface ICurrencyRatesManager
    {
        CommandResultInfo UpdateRates(List<Currency> currencies);

        CommandResultInfo UpdateRates(List<CurrencyRate> rates);
    }
}
