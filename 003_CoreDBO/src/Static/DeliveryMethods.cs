/*
 * Delivery methods numbered from one, so zero names no member.
 */
namespace Core.DBO.Static
{
    public enum DeliveryMethods
    {
        Courier = 1,
        Mail = 2,
        Download = 3
    }
}
