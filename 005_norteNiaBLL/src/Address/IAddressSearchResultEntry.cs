/*
 * One search match; its AddressID can be passed to IAddressSearchService.GetAddress.
 */
namespace norteNia.BLL.Address
{
    public interface IAddressSearchResultEntry
    {
        string AddressID { get; }
        string Description { get; }
    }
}
