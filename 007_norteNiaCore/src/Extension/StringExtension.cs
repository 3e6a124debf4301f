namespace norteNia.Core.Extension
{
  /// <summary>
  /// StringExtension
  /// </summary>
  public static class StringExtension
  {
    /// <returns>The string, or an empty string for null.</returns>
    public static string NullSafe(this string value)
    {
      return value ?? string.Empty;
    }
  }
}
