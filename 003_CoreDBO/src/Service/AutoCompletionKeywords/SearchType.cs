/*
 * Search matching modes. Values start at zero, so default(SearchType) is AllWords.
 */
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;

using System.Web;

namespace Core.DBO.Service.AutoCompletionKeywords
{
    public enum SearchType
    {
        AllWords = 0,
        ExactPhrase = 1,
        LeastOneWord = 2,
        WithoutWord = 3
    }
}
