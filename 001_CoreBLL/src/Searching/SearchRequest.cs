/*
 * Holds the four text fields of an advanced search (all words, exact phrase, at least one word,
 * without word) and the entity types to search. It also maps a search type to the text that
 * belongs to it. Every text field starts as an empty string and the entity type starts as
 * EntityType.All, so a newly created request counts as empty.
 */
using Core.DBO.Service.AutoCompletionKeywords;
using Core.DBO.Static;
using norteNia.Core.Extension;

namespace Core.BLL.Searching
{
    public class SearchRequest
    {
        private string allWordsString = string.Empty;
        public string AllWordsString
        {
            get
            {
                return allWordsString;
            }
            set
            {
                allWordsString = value;
            }
        }

        private string exactPhraseString = string.Empty;
        public string ExactPhraseString
        {
            get
            {
                return exactPhraseString;
            }
            set
            {
                exactPhraseString = value;
            }
        }

        private string leastOneWordString = string.Empty;
        public string LeastOneWordString
        {
            get
            {
                return leastOneWordString;
            }
            set
            {
                leastOneWordString = value;
            }
        }

        private string withoutWordString = string.Empty;
        public string WithoutWordString
        {
            get
            {
                return withoutWordString;
            }
            set
            {
                withoutWordString = value;
            }
        }

        private EntityType entitySearchType = EntityType.All;
        public EntityType EntitySearchType
        {
            get
            {
                return entitySearchType;
            }
            set
            {
                entitySearchType = value;
            }
        }

        /// <summary>
        /// Any search type without its own case falls back to the at-least-one-word text, the same
        /// text returned for SearchType.LeastOneWord.
        /// </summary>
        public string GetTextForSearchType(SearchType searchType)
        {
            switch(searchType)
            {
                case SearchType.AllWords:
                    return allWordsString;
                case SearchType.ExactPhrase:
                    return exactPhraseString;
                case SearchType.LeastOneWord:
                    return leastOneWordString;
                case SearchType.WithoutWord:
                    return withoutWordString;
                default:
                    return leastOneWordString;
            }
        }

        /// <summary>
        /// True only when all four text fields are empty. The entity type is ignored, so a request
        /// that sets only a type still counts as empty, and searchers such as SqlEntitiesSearcher
        /// return without searching.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return allWordsString.IsEmpty() && exactPhraseString.IsEmpty() && leastOneWordString.IsEmpty() && withoutWordString.IsEmpty();
            }
        }
    }
}
