using norteNia.BLL.Address;

namespace norteNia.PostcodeAWIntegration
{
    /// <summary>
    /// Entry of postcode service search results.
    /// </summary>
    public class AddressSearchResultEntry : IAddressSearchResultEntry
    {
        private string addressID;
        private string description;

        public string AddressID
        {
            get { return addressID; }
            set { addressID = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// The parameterless constructor leaves both AddressID and Description null.
        /// </summary>
        public AddressSearchResultEntry()
        {
        }

        /// <summary>
        /// Creates common search results entry from representation of PostCodeAnyWhere interim search results entry.
        /// </summary>
        /// <param name="postcodeResultEntry">PostCodeAnyWhere service interim result entry.</param>
        public AddressSearchResultEntry(uk.co.postcodeanywhere.services.InterimResult postcodeResultEntry)
        {
            // This ID is the value to pass to PostcodeService.GetAddress to fetch the full
            // address.
            AddressID = postcodeResultEntry.Id;
            Description = postcodeResultEntry.Description;
        }
    }
}
