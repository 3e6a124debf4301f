namespace norteNia.Core.Extension
{
  /// <summary>
  /// DecimalExtension
  /// </summary>
  public static class DecimalExtension
  {
    /// <returns>The value, or 0 when there is none.</returns>
    public static decimal NullSafe(this decimal? nullableValue)
    {
      decimal result = 0;
      if (nullableValue != null)
      {
        result = nullableValue.Value;
      }

      return result;
    }
  }
}
