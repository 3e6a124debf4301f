namespace norteNia.Core.Helper
{
  using System;

  /// <summary>
  /// Argument guards.
  /// </summary>
  public static class Check
  {
    public static void IsNotNull(object value, string name)
    {
      if (value == null)
      {
        throw new ArgumentNullException(name);
      }
    }

    public static void IsValidType<T>(object value, string name)
    {
      if (!(value is T))
      {
        throw new ArgumentException(string.Format("Value must be of type {0}.", typeof(T).FullName), name);
      }
    }
  }
}
