/*
 * Holds a customer's title, name, postal address, contact numbers, website, notes and preferred
 * currency, with the address tied to a Town. It builds read-only display values from these fields:
 * Name, FullName, FullAddress, and town, county and country names that stop at the first missing
 * link of the Town→County→Country chain. The CompositeProperty attributes list which stored
 * properties each derived value is made from. The explicit ICustomer members offer the same data
 * in that interface's shape. CustomerProfileConfig supplies the configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using norteNia.Core.Validation;
using Regex = norteNia.Core.Validation.Regex;
using Core.DBO.Entity.Titles;
using Core.DBO.Entity.Regions;
using Core.DBO.Entity.Security;
using Core.DBO.Entity.Currencies;
using Core.DBO.Static;
using norteNia.BLL.Address;
using norteNia.BLL.Web;
using norteNia.BLL.Payment;
using Core.DBO.Service.Security;
using Core.DBO.Service.Customers;
using norteNia.DAL.Attributes.Schema;
using norteNia.Validation.Attributes;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using Core.DBO.Config.Customers;


namespace Core.DBO.Entity.Customers
{
    [Table("CustomerProfiles", EntityTitle = "Customer Profile")]
    public class CustomerProfile : DBBusinessObject<CustomerProfile>, ICustomer 
    {
        /// <summary>
        /// Holds the path to the town's key rather than the town object; Customer.PTownID prefixes
        /// it with "CustomerProfile.".
        /// </summary>
        public const string PTown = "Town.TownID";
        public const string PCustomerProfileID = "CustomerProfileID";
        public const string PFirstName = "FirstName";
        public const string PLastName = "LastName";
        public const string PPostcode = "Postcode";
        public const string PAddress = "Address";
        public const string PAddress2 = "Address2";
        public const string PCompany = "Company";
        public const string PPhone = "Phone";
        public const string PMobile = "Mobile";
        public const string PFax = "Fax";
        public const string PTitle = "Title";        
        public const string PTitleID = "Title.TitleID";        
        public const string PIsDebugObject = "IsDebugObject";
        public const string PWebsite = "Website";
        public const string PNotes = "Notes";
        public const string PCurrency = "Currency";

        private ITown town;
        private int? customerProfileID;
        private string postcode;
        private string firstName;
        private string lastName;
        private string address;
        private string address2;
        private string company;
        private string phone;
        private string mobile;
        private string fax;
        private bool isDebugObject;
        private Title title;
        private string website;
        private string notes;
        private Currency currency;

        #region Properties

        [Column]
        [PrimaryKey]
        [RequiredValidator]
        [DisplayName("CustomerProfileID")]
        public int? CustomerProfileID
        {
            get
            {
                return this.customerProfileID;
            }
            set
            {
                this.customerProfileID = value;
            }
        }

        /// <summary>
        /// The property is declared as the ITown interface, so InstantinateType names Town as the
        /// concrete class. A town is required, but its save cascade is None, so only the reference
        /// to an existing town is stored.
        /// </summary>
        [ManyToOneRelation("TownID", "TownID", "Towns", "TownID")]
        [InstantinateType(typeof(Town))]        
        [DisplayName("Town")]
        [SaveAction(norteNia.DAL.Enums.CascadeTypes.None)]
        [RequiredValidator]
        public ITown Town
        {
            get
            {
                return this.town;
            }
            set
            {
                this.town = value;
            }
        }
        

        [Column]
        [DisplayName("First name")]
        [RequiredValidator]
        [StringMaxLengthValidator(MaxLength = 30)]
        public string FirstName
        {
            get
            {
                return this.firstName;
            }
            set
            {
                this.firstName = value;
            }
        }
        
        [Column]
        [DisplayName("Last name")]
        [RequiredValidator]
        [StringMaxLengthValidator(MaxLength = 30)]
        public string LastName
        {
            get
            {
                return this.lastName;
            }
            set
            {
                this.lastName = value;
            }
        }

        [Column]
        [DisplayName("Postcode")]
        [RequiredValidator]
        [StringMaxLengthValidator(MaxLength = 256)]
        public string Postcode
        {
            get
            {
                return this.postcode;
            }
            set
            {
                this.postcode = value;
            }
        }
       
        [Column]
        [DisplayName("Address line 1")]
        [RequiredValidator]
        [StringMaxLengthValidator(MaxLength = 256)]
        public string Address
        {
            get
            {
                return this.address;
            }
            set
            {
                this.address = value;
            }
        }

        [Column]
        [DisplayName("Address line 2")]
        [StringMaxLengthValidator(MaxLength = 256)]                
        public string Address2
        {
            get
            {
                return this.address2;
            }
            set
            {
                this.address2 = value;
            }
        }

        [Column]
        [DisplayName("Company")]
        [StringMaxLengthValidator(MaxLength = 256)]
        public string Company
        {
            get
            {
                return this.company;
            }
            set
            {
                this.company = value;
            }
        }

        [Column]                
        [DisplayName("Phone")]
        [RegularExpressionValidator(RegexKey = Regex.RegexTemplates.Phone)]
        public string Phone
        {
            get
            {
                return this.phone;
            }
            set
            {
                this.phone = value;
            }
        }

        [Column]                
        [DisplayName("Mobile")]
        [RegularExpressionValidator(RegexKey = Regex.RegexTemplates.Phone)]
        public string Mobile
        {
            get
            {
                return this.mobile;
            }
            set
            {
                this.mobile = value;
            }
        }

        [Column        ]              
        [DisplayName("Fax")]
        [RegularExpressionValidator(RegexKey = Regex.RegexTemplates.FaxNumber)]
        public string Fax
        {
            get
            {
                return this.fax;
            }
            set
            {
                this.fax = value;
            }
        }

        [ManyToOneRelation("TitleID", "TitleID", "Titles", "TitleID")]
        [DisplayName("Title")]
        [RequiredValidator]
        public Title Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }

        [Column]
        [DisplayName("Website")]
        [StringMaxLengthValidator(MaxLength = 255)]
        [RegularExpressionValidator(RegexKey = Regex.RegexTemplates.WebSite)]
        public string Website
        {
            get
            {
                return this.website;
            }
            set
            {
                this.website = value;
            }
        }

        [Column]
        [DisplayName("Notes")]
        [StringMaxLengthValidator(MaxLength = 1000)]
        public string Notes
        {
            get
            {
                return this.notes;
            }
            set
            {
                this.notes = value;
            }
        }

        [ManyToOneRelation("CurrencyID", "CurrencyID", "Currencies", "CurrencyID")]
        [DisplayName("Currency")]
        [AllowNulls]
        public Currency Currency
        {
            get
            {
                return this.currency;
            }
            set
            {
                this.currency = value;
            }
        }

        [Column]
        [DisplayName("IsDebugObject")]
        public override bool IsDebugObject
        {
            get
            {
                return this.isDebugObject;
            }
            set
            {
                this.isDebugObject = value;
            }
        }
      
        /// <summary>
        /// Joins first and last name with a single space and no null handling. For example, "A" and
        /// null give "A " with a trailing space.
        /// </summary>
        [CompositeProperty(PFirstName, PLastName)]
        public string Name
        {
            get
            {
                return String.Format("{0} {1}", this.FirstName, this.LastName);
            }
        }

        /// <summary>
        /// Reads Title.Name directly, so Title must be non-null here; ICustomer.Title further down
        /// checks for null instead.
        /// </summary>
        [CompositeProperty(PFirstName, PLastName, PTitleID)]
        public string FullName
        {
            get
            {
                return String.Format("{0} {1} {2}", this.Title.Name, this.FirstName, this.LastName);
            }
        }

        /// <summary>
        /// True only when the site options contain the AddressAsText key and its value equals
        /// Enabled. A missing key gives false.
        /// </summary>
        protected static bool IsAddressAsText
        {
            get
            {
                return SiteOptionsCollection.Instance.ContainsKey((int)Static.SiteOptions.AddressAsText)
                    && SiteOptionsCollection.Instance[(int)Static.SiteOptions.AddressAsText].EqualTo(SiteOptionValues.Enabled);
            }
        }

        /// <summary>
        /// Each of these three names returns an empty string as soon as any link in the
        /// Town→County→Country chain is null, so callers never get null from a missing relation.
        /// </summary>
        public string TownName
        {
            get
            {
                if(this.Town != null)
                    return this.Town.Name;
                return string.Empty;
            }
        }

        public string CountyName
        {
            get
            {
                if (this.Town != null && this.Town.County != null)
                    return this.Town.County.Name;

                return string.Empty;
            }
        }

        public string CountryName
        {
            get
            {
                if (this.Town != null && this.Town.County != null && this.Town.County.Country != null)
                    return this.Town.County.Country.Name;

                return string.Empty;
            }
        }

        /// <summary>
        /// Builds "Address, Town, Postcode" and skips null or empty parts. For example, address "1
        /// High St", no town and postcode "AB1" give "1 High St, AB1". Address2 is not included,
        /// and whitespace-only parts are kept.
        /// </summary>
        [CompositeProperty(PAddress, PTown, PPostcode)]
        public string FullAddress
        {
            get
            {
                List<string> parts = new List<string>() { 
                       Address, 
                       TownName,
                       Postcode
                };

                List<string> output = new List<string>();
                foreach(string part in parts)
                {
                    if (!string.IsNullOrEmpty(part))
                        output.Add(part);
                }

                return string.Join(", ", output.ToArray());
            }
        }

        string ICustomer.FirstName
        {
            get { return this.FirstName; }
        }

        string ICustomer.LastName
        {
            get { return this.LastName; }
        }

        string ICustomer.Name
        {
            get { return this.Name; }
        }

        /// <summary>
        /// Returns the title's name, or an empty string when no title is set.
        /// </summary>
        string ICustomer.Title
        {
            get
            {
                if (this.Title != null)
                    return this.Title.Name;
                else
                    return string.Empty;
            }
        }

        ITown ICustomer.Town
        {
            get { return this.Town; }
        }

        string ICustomer.Address1
        {
            get { return this.Address; }
        }

        string ICustomer.Address2
        {
            get { return this.Address2; }
        }

        /// <summary>
        /// There is no third address line, so this is always empty.
        /// </summary>
        string ICustomer.Address3
        {
            get { return string.Empty; }
        }

        string ICustomer.Address
        {
            get
            {
                if (!string.IsNullOrEmpty(this.Address))
                    if (!string.IsNullOrEmpty(this.Address2))
                        return String.Format("{0} {1}", this.Address, this.Address2);
                    else
                        return this.Address;
                return string.Empty;
            }
        }

        string ICustomer.Phone
        {
            get { return this.Phone; }
        }

        string ICustomer.Postcode
        {
            get { return this.Postcode; }
        }
        #endregion

        /// <summary>
        /// Returns the profile's key, or -1 for a profile that has not been saved and so has no
        /// CustomerProfileID.
        /// </summary>
        public int ProfileNumber
        {
            get
            {
                if(this.CustomerProfileID.HasValue)
                    return this.CustomerProfileID.Value;
                return -1;
            }
        }

        #region DBBusinessObject implementation

        /// <summary>
        /// Returns the current CustomerProfileConfig instance as the entity's configuration.
        /// </summary>
        public override IBaseEntityConfig Config
        {
            get { return Config<CustomerProfileConfig>.Current; }
        }

        #endregion
    }
}
