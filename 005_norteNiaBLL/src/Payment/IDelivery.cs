/*
 * Delivery option with an optional price, a method name and a downloadable flag.
 */
namespace norteNia.BLL.Payment
{
    public interface IDelivery
    {
        decimal? Price { get; }
        string MethodName { get; }
        bool IsDownloadable { get; }
    }
}
