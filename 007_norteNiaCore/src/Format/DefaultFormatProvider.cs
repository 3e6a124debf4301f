/*
 * Converts values to and from strings with one CultureInfo that is fixed when the object is built.
 * Format methods return an empty string for null, and Parse methods catch every exception, log its
 * message at Info level and return null. FormatObject and ParseObject dispatch on the runtime or
 * requested type to the typed methods. The date and time patterns are virtual properties read by
 * both the formatting and the parsing code, so a subclass that overrides them changes what is
 * printed and what is accepted together.
 */
namespace norteNia.Core.Format
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Threading;
  using norteNia.Core.Currency;
  using log4net.Core;
  using Unity;
  using norteNia.Core.Logging;
  using norteNia.Core.Extension;

  public class DefaultFormatProvider : IObjectFormatter, IMoneyFormatter
  {
    public const string DateFormat_yyyy_mm_dd = "yyyy-MM-dd";

    public const string DefaultTimeFormat = "hh:mm tt";

    public const string DefaultDateFormat = "dd/MM/yyyy";

    /// <summary>
    /// Combines to "dd/MM/yyyy hh:mm tt"; hh is the 12-hour clock, so tt carries the AM/PM
    /// designator.
    /// </summary>
    public const string DefaultDateTimeFormat = DefaultDateFormat + " " + DefaultTimeFormat;

    /// <summary>
    /// Uses HH for the 24-hour clock and includes seconds, unlike the display time format.
    /// </summary>
    public const string DateTimeDBFormat = DateFormat_yyyy_mm_dd + " " + "HH:mm:ss";

    private const string defaultMoneyFormat = "f2";

    private readonly CultureInfo culture;

    /// <summary>
    /// Unity uses this constructor when building the provider. It reads the calling thread's
    /// culture once, so later culture changes on that thread do not affect this instance.
    /// </summary>
    [InjectionConstructor]
    public DefaultFormatProvider()
      : this(Thread.CurrentThread.CurrentCulture)
    {
    }

    public DefaultFormatProvider(string cultureName)
    {
      // CreateSpecificCulture turns a neutral name into a specific culture, so "en" becomes
      // "en-US".
      culture = CultureInfo.CreateSpecificCulture(cultureName);
    }

    public DefaultFormatProvider(CultureInfo culture)
    {
      this.culture = culture;
    }

    /// <summary>
    /// Virtual so that a subclass can change the pattern; FormatDate and ParseDateTime both read
    /// it, which keeps output and accepted input in step.
    /// </summary>
    public virtual string DateFormat
    {
      get { return DefaultDateFormat; }
    }

    public virtual string TimeFormat
    {
      get { return DefaultTimeFormat; }
    }

    public virtual string DateTimeFormat
    {
      get { return DefaultDateTimeFormat; }
    }

    public virtual string FormatInteger(int? value)
    {
      string result = string.Empty;
      if (value != null)
      {
        // The "g" format prints the plain digits with no group separators, so 1234 gives "1234".
        result = value.Value.ToString("g", Culture.NumberFormat);
      }

      return result;
    }

    public virtual string FormatFloatingPoint(float? value)
    {
      string result = string.Empty;
      if (value != null)
      {
        // F2 rounds to two decimals and uses the culture's decimal separator: 3.14159f gives
        // "3.14", or "3,14" in a culture that uses a comma.
        result = value.Value.ToString("F2", Culture.NumberFormat);
      }

      return result;
    }

    public virtual string FormatFloatingPoint(double? value)
    {
      string result = string.Empty;
      if (value != null)
      {
        result = value.Value.ToString("F2", Culture.NumberFormat);
      }

      return result;
    }

    public virtual string FormatFloatingPoint(decimal? value)
    {
      string result = string.Empty;
      if (value != null)
      {
        // Unlike float and double, "g" keeps the decimal's own scale, so 2.500m prints "2.500".
        result = value.Value.ToString("g", Culture.NumberFormat);
      }

      return result;
    }

    public virtual string FormatDate(DateTime? value)
    {
      string result = string.Empty;
      if (value != null)
      {
        result = value.Value.ToString(DateFormat, Culture);
      }

      return result;
    }

    public virtual string FormatBool(bool? value)
    {
      string result = string.Empty;
      if (value != null)
      {
        // Gives "True" or "False" whatever the culture.
        result = value.ToString();
      }

      return result;
    }

    public virtual string FormatDateTime(DateTime? value)
    {
      string result = string.Empty;
      if (value != null)
      {
        // Only hour and minute are checked, so a value at midnight prints as a date alone even
        // when its seconds are nonzero.
        if ((value.Value.Hour == 0) && (value.Value.Minute == 0))
        {
          result = FormatDate(value);
        }
        else
        {
          // Otherwise the full date-time pattern applies, and 14:30 prints as "02:30 PM" in an
          // English culture.
          result = value.Value.ToString(DateTimeFormat, culture);
        }
      }

      return result;
    }

    public virtual string FormatTime(DateTime? value)
    {
      string result = string.Empty;
      if (value != null)
      {
        result = value.Value.ToString(TimeFormat);
      }

      return result;
    }

    public virtual string FormatDate(DateTime? value, string format)
    {
      string result = string.Empty;
      if (value != null)
      {
        result = value.Value.ToString(format, Culture.DateTimeFormat);
      }

      return result;
    }

    public virtual string FormatObject(object value)
    {
      if (value == null)
      {
        return string.Empty;
      }

      var type = value.GetType();
      if (type == typeof(DateTime) || type == typeof(DateTime?))
      {
        // DateTime goes through FormatDate, so any time of day is dropped.
        return FormatDate((DateTime?)value);
      }

      if (type == typeof(int) || type == typeof(int?))
      {
        return FormatInteger((int?)value);
      }

      if (type == typeof(decimal) || type == typeof(decimal?))
      {
        // Decimals are treated as money and rounded to two places by banker's rounding, so 2.345m
        // gives "2.34".
        return FormatMoney((decimal?)value);
      }

      if (type == typeof(float) || type == typeof(float?))
      {
        return FormatFloatingPoint((float?)value);
      }

      if (type == typeof(double) || type == typeof(double?))
      {
        return FormatFloatingPoint((double?)value);
      }

      if (type == typeof(bool) || type == typeof(bool?))
      {
        return FormatBool((bool?)value);
      }

      // Any other type falls back to its own ToString.
      return value.ToString();
    }

    public virtual int? ParseInt(string val)
    {
      int? result = null;
      try
      {
        // int.Parse throws on null, empty or non-numeric input, on group separators such as
        // "1,000" and on values outside Int32 range; each of these ends up as null.
        result = int.Parse(val, Culture.NumberFormat);
      }
      catch (Exception e)
      {
        Logger.Log(Level.Info, e.Message);
      }

      return result;
    }

    public virtual bool? ParseBool(string value)
    {
      try
      {
        // bool.Parse accepts "true" or "false" in any letter case, and input such as "1" or "yes"
        // fails and yields null.
        return bool.Parse(value);
      }
      catch (Exception e)
      {
        Logger.Log(Level.Info, e.Message);
      }

      return null;
    }

    public virtual double? ParseDouble(string value)
    {
      try
      {
        return double.Parse(value, Culture.NumberFormat);
      }
      catch (Exception e)
      {
        Logger.Log(Level.Info, e.Message);
      }

      return null;
    }

    public virtual float? ParseFloat(string value)
    {
      try
      {
        return float.Parse(value, Culture.NumberFormat);
      }
      catch (Exception e)
      {
        Logger.Log(Level.Info, e.Message);
      }

      return null;
    }

    public virtual decimal? ParseDecimal(string value)
    {
      // Parses exactly as money does; no rounding is applied on input.
      return ParseMoney(value);
    }

    public virtual decimal? ParseMoney(string value)
    {
      try
      {
        return decimal.Parse(value, Culture.NumberFormat);
      }
      catch (Exception e)
      {
        Logger.Log(Level.Info, e.Message);
      }

      return null;
    }

    public virtual DateTime? ParseDateTime(string value)
    {
      // The exact patterns are tried in the order date, time, date-time, and the first match wins.
      List<string> supportedFormats = new List<string>
      {
        DateFormat,
        TimeFormat,
        DateTimeFormat
      };

      DateTime result;
      foreach (string format in supportedFormats)
      {
        // A match on the time-only pattern takes the current date, because DateTimeStyles.None
        // supplies today's date when the input has none.
        bool parsed = DateTime.TryParseExact(value, format, Culture.DateTimeFormat, DateTimeStyles.None, out result);
        if (parsed)
        {
          return result;
        }
      }

      Logger.LogFormat(Level.Info, "Date time {0} could not be parsed by default formats.", value);

      // As a fallback, lenient culture-aware parsing accepts forms that the three patterns reject;
      // a failure here is logged and yields null.
      try
      {
        return DateTime.Parse(value, Culture.DateTimeFormat);
      }
      catch (Exception e)
      {
        Logger.Log(Level.Info, e.Message);
      }

      return null;
    }

    public virtual object ParseObject(string value, Type type)
    {
      // The typed parsers return nullables, so a failed parse comes back boxed as null.
      if (type == typeof(DateTime) || type == typeof(DateTime?))
      {
        return ParseDateTime(value);
      }

      if (type == typeof(int) || type == typeof(int?))
      {
        return ParseInt(value);
      }

      if (type == typeof(decimal) || type == typeof(decimal?))
      {
        return ParseDecimal(value);
      }

      if (type == typeof(float) || type == typeof(float?))
      {
        return ParseFloat(value);
      }

      if (type == typeof(double) || type == typeof(double?))
      {
        return ParseDouble(value);
      }

      if (type == typeof(bool) || type == typeof(bool?))
      {
        return ParseBool(value);
      }

      // Unhandled types get the input string back unchanged.
      return value;
    }

    public CultureInfo Culture
    {
      get { return culture; }
    }

    public virtual string FormatMoney(decimal? value)
    {
      return FormatMoney(value, defaultMoneyFormat);
    }

    public virtual string FormatMoney(decimal? value, string format)
    {
      // NullSafe turns a null amount into 0. Rounding happens before formatting, so format "f4" on
      // 1.23456m gives "1.2300".
      return Math.Round(value.NullSafe(), 2).ToString(format, Culture.NumberFormat);
    }

    public virtual string FormatMoney(decimal? value, ICurrencyInfo currency)
    {
      string formatted = FormatMoney(value);

      // CurrencyTemplate is used as a composite format whose {0} receives the formatted amount, so
      // a template of "{0} EUR" with 5m gives "5.00 EUR".
      return string.Format(currency.CurrencyTemplate, formatted);
    }
  }
}
