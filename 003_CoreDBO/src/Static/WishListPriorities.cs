/*
 * Priorities where High is 1, so sorting by value puts High first.
 */
namespace Core.DBO.Static
{
    public enum WishListPriorities
    { 
        High = 1,
        Medium = 2,
        Low = 3
    }
}
