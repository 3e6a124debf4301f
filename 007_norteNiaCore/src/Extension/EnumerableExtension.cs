/*
 * Extension methods that run an action on each item, or collect each item's converted value into a
 * new list, in enumeration order.
 */
namespace norteNia.Core.Extension
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// EnumerableExtension
  /// </summary>
  public static class EnumerableExtension
  {
    public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
    {
      foreach (T item in items)
      {
        action(item);
      }
    }

    public static List<TResult> ConvertAll<T, TResult>(this IEnumerable<T> items, Converter<T, TResult> converter)
    {
      List<TResult> result = new List<TResult>();
      // An empty sequence yields an empty list, not null.
      foreach (T item in items)
      {
        result.Add(converter(item));
      }

      return result;
    }
  }
}
