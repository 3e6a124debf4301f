using norteNia.BLL.Address;
using norteNia.PostcodeAWIntegration.Properties;

namespace norteNia.PostcodeAWIntegration
{
    /// <summary>
    /// Set of basic address data values.
    /// </summary>
    public class Address : IAddress
    {
        /// <summary>
        /// Fixed number of address lines; GetAddressLine accepts indexes 0 to 4 only, and any other
        /// index throws.
        /// </summary>
        public const int AddressLineCount = 5;

        private string country;
        private string county;
        private string town;

        public string Country
        {
            get
            {
                // A null or empty country falls back to the configured default, so the getter
                // never hands back an empty value when the setting is filled.
                if (!string.IsNullOrEmpty(country))
                {
                    return country;
                }
                return Settings.Default.DefaultCountryName;
            }
            set { country = value; }
        }

        public string County
        {
            get
            {
                // A null or empty county is replaced by the configured empty-county name rather
                // than returned as is.
                if (!string.IsNullOrEmpty(county))
                {
                    return county;
                }
                return Settings.Default.EmptyCountyName;
            }
            set { county = value; }
        }

        public string Town
        {
            get { return town; }
            set { town = value; }
        }

        private readonly string[] addressLines = new string[AddressLineCount];

        public Address()
        {
        }

        /// <summary>
        /// Creates address representation from postcode service address entry.
        /// </summary>
        /// <param name="postcodeAddress">Postcode service address entry.</param>
        public Address(uk.co.postcodeanywhere.services.Address postcodeAddress)
        {
            // Country is not set here, so addresses built from the service always report the
            // configured default country.
            County = postcodeAddress.County;
            Town = postcodeAddress.PostTown;
            addressLines[0] = postcodeAddress.Line1;
            addressLines[1] = postcodeAddress.Line2;
            addressLines[2] = postcodeAddress.Line3;
            addressLines[3] = postcodeAddress.Line4;
            addressLines[4] = postcodeAddress.Line5;
        }

        /// <summary>
        /// Gets address line by index.
        /// </summary>
        /// <param name="i">Index value.</param>
        /// <returns>Address line by index. Can be empty. Can NOT be null.</returns>
        public string GetAddressLine(int i)
        {
            // Missing lines are stored as null; callers get an empty string instead.
            return addressLines[i] ?? string.Empty;
        }
    }
}
