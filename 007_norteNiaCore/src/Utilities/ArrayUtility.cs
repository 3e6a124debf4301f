using System;

namespace norteNia.Core.Utilities {
	public static class ArrayUtility {
		/// <summary>
		/// New array holding the items of first followed by those of second.
		/// </summary>
		public static T[] MergeArrays<T>(T[] first, T[] second) {
			T[] result = new T[first.Length + second.Length];
			Array.Copy(first, result, first.Length);
			Array.Copy(second, 0, result, first.Length, second.Length);
			return result;
		}
	}
}
