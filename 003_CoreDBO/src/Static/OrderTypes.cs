/*
 * Order kinds starting at zero, so default(OrderTypes) is Product.
 */
namespace Core.DBO.Static
{
    public enum OrderTypes
    {
        Product=0,
        Subscription=1
    }
}
