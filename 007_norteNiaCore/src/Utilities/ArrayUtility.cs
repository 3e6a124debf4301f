using System;
using System.Collections;
using System.Collections.Generic;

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

		/// <summary>
		/// True for null or for a sequence without items.
		/// </summary>
		public static bool IsNullOrEmpty(this IEnumerable items) {
			return items == null || !items.GetEnumerator().MoveNext();
		}

		public static bool Contain<T>(T[] array, T item) {
			return array != null && Array.IndexOf(array, item) >= 0;
		}

		/// <summary>
		/// The items that are of type T, in their order.
		/// </summary>
		public static List<T> ConvertToType<T>(IEnumerable items) {
			List<T> result = new List<T>();
			foreach (object item in items) {
				if (item is T) {
					result.Add((T)item);
				}
			}
			return result;
		}

		/// <summary>
		/// Splits the items into consecutive packs of at most packSize items.
		/// </summary>
		public static List<List<T>> GetItemPacks<T>(List<T> items, int packSize) {
			List<List<T>> packs = new List<List<T>>();
			for (int i = 0; i < items.Count; i += packSize) {
				packs.Add(items.GetRange(i, Math.Min(packSize, items.Count - i)));
			}
			return packs;
		}
	}
}
