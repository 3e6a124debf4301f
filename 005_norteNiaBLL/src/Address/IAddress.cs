/*
 * Read-only address with country, county, town and address lines fetched by index.
 */
namespace norteNia.BLL.Address
{
    public interface IAddress
    {
        string Country { get; }
        string County { get; }
        string Town { get; }
        string GetAddressLine(int i);
    }
}
