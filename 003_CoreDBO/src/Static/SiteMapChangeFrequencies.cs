/*
 * Site map change frequencies numbered one to three; default zero names no member.
 */
using norteNia.DAL.Common;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;

namespace Core.DBO.Static
{
    public enum SiteMapChangeFrequencies
    {
        Daily = 1,
        Weekly = 2,
        Monthly = 3
    }
}
