/*
 * Finds address entries by postcode, then fetches one full address by its entry identifier.
 */
namespace norteNia.BLL.Address
{
    public interface IAddressSearchService
    {
        IAddressSearchResult FindAddress(string postcode);
        IAddress GetAddress(string AddressID);
    }
}
