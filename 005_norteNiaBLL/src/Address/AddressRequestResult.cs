/*
 * Outcome of an address lookup request: either Success or Error.
 */
namespace norteNia.BLL.Address
{
    public enum AddressRequestResult
    {
        Success,
        Error
    }
}
