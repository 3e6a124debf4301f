using norteNia.BLL.Address;
using norteNia.PostcodeAWIntegration.uk.co.postcodeanywhere.services;

namespace norteNia.PostcodeAWIntegration
{
    /// <summary>
    /// This class provides the methods for searching the postcodes.
    /// </summary>
    public class PostcodeService : IAddressSearchService
    {
        private string postCodeAnyWhereAccount;
        private string postCodeAnyWhereLicense;

        public string PostCodeAnyWhereAccount
        {
            get { return postCodeAnyWhereAccount; }
            set { postCodeAnyWhereAccount = value; }
        }

        public string PostCodeAnyWhereLicense
        {
            get { return postCodeAnyWhereLicense; }
            set { postCodeAnyWhereLicense = value; }
        }

        /// <summary>
        /// With this constructor the account and license stay null until the properties are set
        /// before a lookup.
        /// </summary>
        public PostcodeService()
        {
        }

        /// <summary>
        /// Creates the new <see cref="T:norteNia.PostcodeAWIntegration.PostcodeService"/>. 
        /// </summary>
        /// <param name="postCodeAnyWhereAccount">Account of PostCodeAnyWhere service.</param>
        /// <param name="postCodeAnyWhereLicense">License of PostCodeAnyWhere service.</param>
        public PostcodeService(string postCodeAnyWhereAccount, string postCodeAnyWhereLicense)
        {
            this.postCodeAnyWhereAccount = postCodeAnyWhereAccount;
            this.postCodeAnyWhereLicense = postCodeAnyWhereLicense;
        }

        /// <summary>
        /// Searches the postcode by postcode number with removed spaces.
        /// </summary>
        /// <param name="postcode">Postcode number with removed spaces.</param>
        /// <returns>Address search result object.</returns>
        public IAddressSearchResult FindAddress(string postcode)
        {
            // A new service client is created for each call; nothing is cached between lookups.
            LookupUK lookup = new LookupUK();
            // The postcode is passed through unchanged, so callers must strip the spaces first.
            InterimResults results = lookup.ByPostcode(postcode, PostCodeAnyWhereAccount, PostCodeAnyWhereLicense, string.Empty);
            // Service errors come back inside the result rather than as an exception; transport
            // failures still throw.
            return new AddressSearchResult(results);
        }

        /// <summary>
        /// Gets address object by specified address ID.
        /// </summary>
        /// <param name="AddressID">Address ID.</param>
        /// <returns>Address object.</returns>
        public IAddress GetAddress(string AddressID)
        {
            LookupUK lookup = new LookupUK();
            AddressResults results = lookup.FetchAddress(AddressID, enLanguage.enLanguageEnglish, enContentType.enContentStandardAddress, PostCodeAnyWhereAccount, PostCodeAnyWhereLicense, string.Empty);
            // Only the first returned address is used. An error response (unknown or expired ID)
            // has no results and gives null, which callers report as nothing found.
            if (results.Results == null || results.Results.Length == 0)
                return null;
            return new Address(results.Results[0]);
        }
    }
}
