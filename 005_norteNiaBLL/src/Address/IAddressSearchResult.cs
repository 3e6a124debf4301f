/*
 * Result of an address search: the matching entries, a Success or Error outcome and a description.
 */
using System.Collections.Generic;

namespace norteNia.BLL.Address
{
    public interface IAddressSearchResult
    {
        ICollection<IAddressSearchResultEntry> Entries { get; }
        AddressRequestResult RequestResult { get;}
        string Description { get; }
    }
}
