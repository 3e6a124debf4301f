using System.Collections.Generic;
using norteNia.BLL.Address;

namespace norteNia.PostcodeAWIntegration
{
    /// <summary>
    /// Set of optional results of address postcode service like postcode search results and search errors.
    /// </summary>
    public class AddressSearchResult : IAddressSearchResult
    {
        private AddressRequestResult requestResult;
        private string description;

        public ICollection<IAddressSearchResultEntry> Entries
        {
            get { return entries; }
            set { entries = value; }
        }

        public AddressRequestResult RequestResult
        {
            get { return requestResult; }
            set { requestResult = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Initialised here so Entries is an empty list, not null, for every instance.
        /// </summary>
        private ICollection<IAddressSearchResultEntry> entries = new List<IAddressSearchResultEntry>();

        public AddressSearchResult()
        {
        }

        /// <summary>
        /// Creates common interim result from representation of PostCodeAnywhere interim results.
        /// </summary>
        /// <param name="result">PostCodeAnywhere service interim result entry.</param>
        public AddressSearchResult(uk.co.postcodeanywhere.services.InterimResults result)
        {
            // On error, Entries stays an empty list and only RequestResult and Description carry
            // the outcome.
            if (result.IsError)
            {
                RequestResult = AddressRequestResult.Error;
                description = result.ErrorMessage;
                return;
            }

            // On success, RequestResult keeps its default value and Description stays null.
            foreach (uk.co.postcodeanywhere.services.InterimResult entry in result.Results)
            {
                // Entries keep the order in which the service returned them.
                entries.Add(new AddressSearchResultEntry(entry));
            }
        }
    }
}
