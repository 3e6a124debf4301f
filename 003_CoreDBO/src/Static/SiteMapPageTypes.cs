/*
 * Site map page groups numbered one to three; default zero names no member.
 */
using norteNia.DAL.Common;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;

namespace Core.DBO.Static
{
    public enum SiteMapPageTypes
    {
        ContentPages = 1,
        Categories = 2,
        Products = 3
    }
}
