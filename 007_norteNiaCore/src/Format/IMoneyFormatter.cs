namespace norteNia.Core.Format
{
  using norteNia.Core.Currency;

  /// <summary>
  /// Formats amounts of money, optionally in a currency's template.
  /// </summary>
  public interface IMoneyFormatter
  {
    string FormatMoney(decimal? value);

    string FormatMoney(decimal? value, string format);

    string FormatMoney(decimal? value, ICurrencyInfo currency);
  }
}
