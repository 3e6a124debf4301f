/*
 * Swaps two array elements in place, as an extension method.
 */
namespace norteNia.Core.Extension
{
  using norteNia.Core.Helper;

  public static class ArrayExtension
  {
    public static void Swap<T>(this T[] array, int i, int j)
    {
      Check.IsNotNull(array, "array");
      // Indexes outside 0..Length-1 make the call a silent no-op instead of throwing.
      if (i >= 0 && j >= 0 && i < array.Length && j < array.Length)
      {
        T copy = array[i];
        array[i] = array[j];
        array[j] = copy;
      }
    }
  }
}
