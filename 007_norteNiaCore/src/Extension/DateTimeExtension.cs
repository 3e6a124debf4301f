namespace norteNia.Core.Extension
{
  using System;
  using System.Diagnostics;

  /// <summary>
  /// Экстешны для System.DateTime
  /// </summary>
  public static class DateTimeExtension
  {
    /// <summary>
    /// Определение максимального значения DateTime
    /// </summary>
    private static readonly DateTime MaxDate = new DateTime(9999, 12, 31, 23, 59, 59, 999);

    /// <summary>
    /// Определение минимального значения DateTime
    /// </summary>
    private static readonly DateTime MinDate = new DateTime(1900, 1, 1);

    /// <summary>
    /// Определяет, пренадлежит ли дата определенному диапазону
    /// </summary>
    /// <param name="target">Дата на проверку.</param>
    /// <returns>true - если дата валидна</returns>
    [DebuggerStepThrough]
    public static bool IsValid(this DateTime target)
    {
      // Both bounds are inclusive. default(DateTime) falls below the year-1900 bound, and
      // DateTime.MaxValue exceeds MaxDate by sub-millisecond ticks, so both are invalid.
      return target >= MinDate && target <= MaxDate;
    }
  }
}
