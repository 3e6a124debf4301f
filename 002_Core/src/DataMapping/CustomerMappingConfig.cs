#region Using Directives

using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.Core.Config.Attributes;

#endregion

namespace Core.DataMapping
{
    ///<summary>
    /// Provides an implementation of the CustomerMappingConfig class.
    ///</summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/DataMapping/CustomerMappingConfig.xml")]
    public class CustomerMappingConfig : Config<CustomerMappingConfig>
    {
        #region Config variables

        /// <summary>
		/// ID header
		/// </summary>
		public string ID = "ID";

        /// <summary>
        /// Login header
        /// </summary>
        public string Login = "Login";
		
		/// <summary>
		/// Email header
		/// </summary>
        public string Email = "Email";
		
		/// <summary>
		/// Name header
		/// </summary>
        public string Name = "Name";
		
		/// <summary>
		/// Last Login Date header
		/// </summary>
		public string LastLoginDate = "Last Login Date";
		
		/// <summary>
		/// Company header
		/// </summary>
		public string Company = "Company";
		
		/// <summary>
		/// Address 1 header
		/// </summary>
		public string Address1 = "Address 1";
		
		/// <summary>
		/// Address 2 header
		/// </summary>
		public string Address2 = "Address 2";
		
		/// <summary>
		/// Town header
		/// </summary>
		public string Town = "Town";
		
		/// <summary>
		/// County header
		/// </summary>
		public string County = "County";
		
		/// <summary>
		/// Postcode header
		/// </summary>
		public string Postcode = "Postcode";
		
		/// <summary>
		/// Country header
		/// </summary>
		public string Country = "Country";
		
		/// <summary>
		/// Phone header
		/// </summary>
		public string Phone = "Phone";
		
		/// <summary>
		/// Fax header
		/// </summary>
		public string Fax = "Fax";
		
		/// <summary>
		/// Mobile header
		/// </summary>
		public string Mobile = "Mobile";
		
		/// <summary>
		/// Advertisment Source header
		/// </summary>
		public string AdvertismentSource = "Advertisment Source";
		
		/// <summary>
		/// Delivery Address 1 header
		/// </summary>
		public string DeliveryAddress1 = "Delivery Address 1";
		
		/// <summary>
		/// Delivery Address 2 header
		/// </summary>
		public string DeliveryAddress2 = "Delivery Address 2";
		
		/// <summary>
		/// Delivery Town header
		/// </summary>
		public string DeliveryTown = "Delivery Town";
		
		/// <summary>
		/// Delivery County header
		/// </summary>
		public string DeliveryCounty = "Delivery County";
		
		/// <summary>
		/// Delivery Postcode header
		/// </summary>
		public string DeliveryPostcode = "Delivery Postcode";
		
		/// <summary>
		/// Delivery Country header
		/// </summary>
		public string DeliveryCountry = "Delivery Country";

        /// <summary>
        /// Directory to export customers
        /// </summary>
        public string ExportDirectory = "UserFiles/Export/Customers/";

        /// <summary>
        /// Filename template to export customer files
        /// </summary>
        public string FileNameTemplate = "CustomerExport.xml";

        /// <summary>
        /// Name of the worksheet in the excel document
        /// </summary>
        public string TableName = "Customers";

        /// <summary>
        /// Value to export in the field for Last Login Date if customer never logged in
        /// </summary>
        public string NeverLoggedIn = "Never Logged In";

        #endregion
    }
}
