/*
 * Splits a search string into words and removes duplicate items from sequences, keeping the first
 * occurrence and the input order. Splitting uses a fixed set of separator characters and drops
 * empty pieces. Duplicates are found either with a supplied comparer or with the items' own
 * CompareTo. The only state is the separator array, so the lazily created single instance can be
 * shared.
 */
using System;
using System.Collections.Generic;

namespace Core.DBO.Service.AutoCompletionKeywords
{
    public class SearchRequestAssistant
    {
        /// <summary>
        /// Space is the only whitespace character listed, so a tab or newline does not split:
        /// "a\tb" stays one word.
        /// </summary>
        private readonly char[] separators = new[] { ' ', ',', '.', '!', '-', '+', '/', '\\', '\'', '\"', ':', ';' };

        private static readonly Object syncRoot = new Object();
        private static SearchRequestAssistant instance;

        public static SearchRequestAssistant Instance
        {
            get
            {
                // Every read takes the lock, so threads racing on the first read still create just
                // one instance.
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new SearchRequestAssistant();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Words keep their case and repeats: "Red, red red" yields "Red", "red", "red"; pass the
        /// result to RemoveDuplicates to collapse equal words.
        /// </summary>
        public List<String> GetCorrectWordListBySearchString(String searchString)
        {
            if (String.IsNullOrEmpty(searchString))
            {
                return new List<String>();
            }

            // Empty entries from adjacent separators are left out: "a, b" yields "a", "b".
            return new List<String>(searchString.Split(separators, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Each item is compared with every item already kept, so the cost grows with the square of
        /// the count; a zero from Compare marks a duplicate. Example: 3, 1, 3, 2 gives 3, 1, 2.
        /// </summary>
        public List<T> RemoveDuplicates<T>(IEnumerable<T> items, IComparer<T> comparer)
        {
            if (items == null)
            {
                return new List<T>();
            }

            var noDuplicates = new List<T>();

            foreach (var currentItem in items)
            {
                var isDuplicate = false;

                foreach (var existingItem in noDuplicates)
                {
                    // The comparer is first consulted for the second item, since the kept list is
                    // empty before that.
                    if ((comparer.Compare(existingItem, currentItem) == 0))
                    {
                        isDuplicate = true;
                        break;
                    }
                }

                if (!isDuplicate)
                {
                    noDuplicates.Add(currentItem);
                }
            }

            return noDuplicates;
        }

        public List<T> RemoveDuplicates<T>(IEnumerable<T> items) where T : IComparable<T>
        {
            if (items == null)
            {
                return new List<T>();
            }

            var noDuplicates = new List<T>();

            foreach (var currentItem in items)
            {
                var isDuplicate = false;

                foreach (var existingItem in noDuplicates)
                {
                    // The kept item is the receiver and the incoming item is the argument, so an
                    // asymmetric CompareTo can give a different result than the reverse call
                    // would.
                    if (existingItem.CompareTo(currentItem) == 0)
                    {
                        isDuplicate = true;
                        break;
                    }
                }

                if (!isDuplicate)
                {
                    noDuplicates.Add(currentItem);
                }
            }

            return noDuplicates;
        }
    }
}
