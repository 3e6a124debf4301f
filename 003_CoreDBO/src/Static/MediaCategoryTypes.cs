/*
 * Media category visibility, Private 1 and Public 2; zero names none.
 */
namespace Core.DBO.Static
{
    public enum MediaCategoryTypes
    { 
        Private = 1,
        Public = 2
    }
}
