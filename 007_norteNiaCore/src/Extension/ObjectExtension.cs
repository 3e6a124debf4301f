namespace norteNia.Core.Extension
{
  /// <summary>
  /// ObjectExtension
  /// </summary>
  public static class ObjectExtension
  {
    /// <returns>The value when it is a bool, false otherwise (null included).</returns>
    public static bool BoolValue(this object value)
    {
      return value is bool && (bool)value;
    }
  }
}
