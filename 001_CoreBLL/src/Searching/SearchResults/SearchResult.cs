/*
 * Represents one search hit: the found item, its entity type, an optional relevance score, a
 * featured flag and a dictionary of custom properties. Equality and hashing use only the entity
 * type and the item's ID. Two hits for the same entity are therefore equal whatever their
 * relevance or featured flag, which lets sets collapse duplicates.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Entity;
using Core.DBO.Static;

namespace Core.BLL.Searching.SearchResults
{
    public class SearchResult
    {
        /// <summary>
        /// Sort-key name that SearchResultSorter checks to choose its dedicated relevance
        /// comparison.
        /// </summary>
        public const string PRelevance = "Relevance";
        public const string PResult = "Result";

        public float? Relevance { get; set; }

        public bool IsFeatured { get; set; }

        /// <summary>
        /// Relevance scaled to a whole percentage. For example, 0.856 becomes 85.6 and rounds to
        /// 86. Exact halves round to the even neighbour, so 12.5 gives 12. The value is null when
        /// Relevance is null.
        /// </summary>
        public int? PercentRelevance
        {
            get
            {
                int? result = null;
                if(Relevance != null)
                {
                    result = (int)Math.Round(Relevance.Value * 100f);
                }
                return result;
            }
        }

        public ISearchableItem Item { get; set; }

        public EntityType EntityType { get; set; }

        private Dictionary<string, object> customProperties = new Dictionary<string, object>();
        public Dictionary<string, object> CustomProperties
        {
            get
            {
                return customProperties;
            }
            set
            {
                customProperties = value;
            }
        }

        /// <summary>
        /// A null argument returns false. Results of different entity types are never equal.
        /// Otherwise two results are equal when both items are null or the item IDs are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var searchResult = (SearchResult)obj;
            if(searchResult == null)
            {
                return false;
            }
            if(!EntityType.Equals(searchResult.EntityType))
            {
                return false;
            }
            // ReSharper disable MergeConditionalExpression
            return searchResult.Item == null ? Item == null : Item.ID.Equals(searchResult.Item.ID);
            // ReSharper restore MergeConditionalExpression
        }

        /// <summary>
        /// Agrees with Equals because it combines only the entity type and the item ID, each
        /// multiplied by 37.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 37*EntityType.GetHashCode();
            if(Item != null)
            {
                hashCode += 37*Item.ID.GetHashCode();
            }
            return hashCode;
        }
    }
}
