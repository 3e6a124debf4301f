/*
 * Extension helpers that pick the larger or smaller of two ints and unwrap nullable ints with a
 * fallback value.
 */
namespace norteNia.Core.Extension
{
  /// <summary>
  /// IntExtension
  /// </summary>
  public static class IntExtension
  {
    /// <returns>Максимальное значение.</returns>
    public static int MaxWith(this int a, int b)
    {
      // When a equals b, b is returned; the value is the same either way.
      if (a > b)
      {
        return a;
      }

      return b;
    }

    /// <returns>Минимальное значение.</returns>
    public static int MinWith(this int a, int b)
    {
      if (a < b)
      {
        return a;
      }

      return b;
    }

    /// <returns>Внутреннее значение, или 0, если значение отсутствует.</returns>
    public static int NullSafe(this int? nullableValue)
    {
      // Null maps to 0, so the caller cannot tell a missing value from a real 0.
      int result = 0;
      if (nullableValue != null)
      {
        result = nullableValue.Value;
      }

      return result;
    }

    /// <returns>Внутреннее значение, или default.</returns>
    public static int NullSafe(this int? nullableValue, int defaultValue)
    {
      int result = defaultValue;
      if (nullableValue != null)
      {
        result = nullableValue.Value;
      }

      return result;
    }
  }
}
