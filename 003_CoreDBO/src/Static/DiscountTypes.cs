/*
 * Discount kinds numbered from one; default zero names no member.
 */
namespace Core.DBO.Static
{
    public enum DiscountTypes
    {
        Absolute = 1,
        Percent = 2
    }
}
