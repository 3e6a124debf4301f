namespace norteNia.Core.Format
{
  using System;
  using System.Globalization;

  /// <summary>
  /// Formats values for display and parses them back; parse methods return null on failure.
  /// </summary>
  public interface IObjectFormatter
  {
    CultureInfo Culture { get; }

    string FormatInteger(int? value);

    string FormatFloatingPoint(float? value);

    string FormatFloatingPoint(double? value);

    string FormatFloatingPoint(decimal? value);

    string FormatDate(DateTime? value);

    string FormatDate(DateTime? value, string format);

    string FormatBool(bool? value);

    string FormatDateTime(DateTime? value);

    string FormatTime(DateTime? value);

    string FormatObject(object value);

    int? ParseInt(string val);

    bool? ParseBool(string value);

    double? ParseDouble(string value);

    float? ParseFloat(string value);

    decimal? ParseDecimal(string value);

    decimal? ParseMoney(string value);

    DateTime? ParseDateTime(string value);

    object ParseObject(string value, Type type);
  }
}
