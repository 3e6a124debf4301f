namespace norteNia.Core.Extension
{
  using System;
  using System.Runtime.CompilerServices;

  /// <summary>
  /// TypeExtension
  /// </summary>
  public static class TypeExtension
  {
    /// <returns>true for the compiler-generated type of an anonymous object (new { ... }).</returns>
    public static bool IsAnonymous(this Type type)
    {
      return type.IsDefined(typeof(CompilerGeneratedAttribute), false)
             && type.IsGenericType
             && type.Name.Contains("AnonymousType");
    }
  }
}
