/*
 * Loggable entity kinds; value 6 is absent, so values are not contiguous.
 */
namespace Core.DBO.Static
{
    public enum LoggableEntityTypes
    {
        ContentPage = 1,
        Category = 2,
        Customer = 3,
        Product = 4,
        Order = 5,

        ProductImage = 7,
        MediaFile = 8
    }
}
