/*
 * Represents a postal address stored in the Addresses table. It has two address lines and a
 * postcode as validated columns, plus a town reached through a many-to-one relation that leads on
 * to county and country. The constants list property paths: dotted ones that walk
 * Town.County.Country, and short ones that name the flattened TownName, CountyName and CountryName
 * properties declared here. The flattened properties read through the town chain and fall back to
 * an empty string when any link is missing, so display code can use them without null checks.
 * Configuration comes from AddressConfig.Current.
 */
using norteNia.BLL.Address;
using norteNia.Core;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;
using Core.DBO.Config.Regions;
using Core.DBO.Entity.Customers;


namespace Core.DBO.Entity.Regions
{
    /// <summary>
    /// A class that represents an Address Object.
    /// </summary>
    [Table("Addresses")]
    public class Address : DBBusinessObject<Address>
    {
        #region props
        #region Public Property Names
		public const string PAddressID = "AddressID";
		public const string PTownID = "Town.TownID";
		public const string PTown = "Town";
		public const string PTownName = "Town.Name";
		public const string PCountryName = "Town.County.Country.Name";
		public const string PCountry = "Town.County.Country";
		public const string PCountyName = "Town.County.Name";
		public const string PCounty = "Town.County";		
		public const string PPostcode = "Postcode";		
		public const string PAddressLine1 = "AddressLine1";
		public const string PAddressLine2 = "AddressLine2";        
		public const string PIsDebugObject = "IsDebugObject";
        /// <summary>
        /// These short names refer to the computed properties below, not to stored columns. Use the
        /// dotted forms above to reach the related objects themselves.
        /// </summary>
        public const string PShortTownName = "TownName";
        public const string PShortCountyName = "CountyName";
        public const string PShortCountryName = "CountryName";
        #endregion
        #region Fields

        private int? addressID;
		private string postcode;
		private ITown town;
		private string addressLine1;
		private string addressLine2;
		private bool isDebugObject;

        #endregion
        #region Public Properties

        [Column]
		[PrimaryKey]      
		public int? AddressID
		{
			get { return addressID; }
			set { addressID = value; }
		}
		
		[DisplayName("Town")]
		[ManyToOneRelation("TownID", "TownID", "Towns", "TownID")]
		[InstantinateType(typeof(Town))]
		[RequiredValidator]
		public ITown Town{
			get{ return town; }
			set{ town = value; }
		}

		[DisplayName("Address line 1")]
        [Column]
        [RequiredValidator]
        [StringMaxLengthValidator(MaxLength=256)]
        public string AddressLine1
        {
            get { return addressLine1; }
            set { addressLine1 = value; }
        }

        [DisplayName("Address line 2")]
        [Column]
        [StringMaxLengthValidator(MaxLength = 256)]
        public string AddressLine2
        {
            get { return addressLine2; }
            set { addressLine2 = value; }
        }

        [DisplayName("Postcode")]
        [RequiredValidator]
        [Column]
        [StringMaxLengthValidator(MaxLength = 50)]
        public string Postcode
        {
            get { return postcode; }
            set { postcode = value; }
        }
		
        [Column]
        public override bool IsDebugObject
        {
            get { return isDebugObject; }
            set { isDebugObject = value; }
        }
		#endregion
        #region Constructors
		
		/// <summary>
		/// Leaves every field at its default: AddressID, Town and the strings are null, and
		/// IsDebugObject is false.
		/// </summary>
		public Address()
		{
		}
		
		public Address(
			string addressLine1,
			string addressLine2,            
			string postcode,
			ITown town			
			)
		{					
			
			// Assigns the backing fields directly. AddressID stays null and IsDebugObject stays
			// false.
			this.addressLine1 = addressLine1;
			this.addressLine2 = addressLine2;            
			this.postcode = postcode;
			this.town = town;						
		}
        #endregion

        #region Other Props

        public string TownName
        {
            get 
            {
                if (Town != null)
                    return Town.Name;
                return string.Empty;
            }
        }

        public string CountyName
        {
            get 
            {
                // Checks each link in order, so a town with no county gives an empty string rather
                // than throwing. For example, with Town set and County null, this returns "" and
                // so does CountryName.
                if (Town != null && Town.County != null)
                    return Town.County.Name;
                return string.Empty;
            }
        }

        public string CountryName
        {
            get 
            {
                if (Town != null && Town.County != null && Town.County.Country != null)
                    return Town.County.Country.Name;
                return string.Empty;
            }
        }

        #endregion

        #region Infrastructure

        public override IBaseEntityConfig Config
        {
            get { return AddressConfig.Current; }
        }

        #endregion

		#endregion
	}
}
