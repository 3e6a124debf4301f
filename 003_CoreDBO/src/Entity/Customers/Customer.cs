/*
 * Describes a customer row that ties together a CustomerProfile with personal and address details,
 * an Account with login data, and an optional AdvertisementSource. Its own columns are only the
 * key, the subscriber and credit-account flags and a balance. Most path constants are built by
 * prefixing "CustomerProfile." or "Account." onto a related member's name, so a query on a
 * customer can filter or sort by profile or account fields. CustomerService.Instance supplies the
 * factory, and CustomerConfig supplies the configuration.
 */
using norteNia.Core.Validation;
using Core.DBO.Entity.Security;
using Core.DBO.Service.Customers;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;
using norteNia.BLL.Web;
using norteNia.Core.Config.Constants;
using Core.DBO.Config.Customers;


namespace Core.DBO.Entity.Customers
{
    [Table("Customers", EntityTitle = "Customer")]
    public class Customer : DBBusinessObject<Customer>, IUser 
    {
        /// <summary>
        /// The profile-based constants concatenate with CustomerProfile's own constants. Because
        /// CustomerProfile.PTown is "Town.TownID", PTownID here comes out as
        /// "CustomerProfile.Town.TownID", which is the key, while PTown below is the town object
        /// itself.
        /// </summary>
        public const string PCustomerProfileID = "CustomerProfile." + CustomerProfile.PCustomerProfileID;
        public const string PPostcode = "CustomerProfile." + CustomerProfile.PPostcode;
        public const string PCustomerID = "CustomerID";
        public const string PIsSubscriber = "IsSubscriber";
        public const string PAccount = "Account";
        public const string PAccountID = PAccount + ".AccountID";
        public const string PLogin = PAccount + ".Login";
        public const string PFirstName = "CustomerProfile." + CustomerProfile.PFirstName;
        public const string PLastName = "CustomerProfile." + CustomerProfile.PLastName;
        /// <summary>
        /// Has the same value as PName below; both point at CustomerProfile.Name, which is composed
        /// from first and last name.
        /// </summary>
        public const string PCustomerProfileName = "CustomerProfile.Name";
        public const string PAdvertisementSourceID = "AdvertisementSource.AdvertisementSourceID";
        public const string PTownID = "CustomerProfile." + CustomerProfile.PTown;
        public const string PHasAccount = "HasAccount";
        public const string PIsDebugObject = "IsDebugObject";
        public const string PBalance = "Balance";
        public const string PPassword = PAccount + ".Password";
        public const string PConfirmPassword = PAccount + ".ConfirmPassword";
        public const string PEmail = PAccount + ".Email";
        public const string PAccountType = PAccount + ".AccountType";
        public const string PAccountTypeName = PAccountType + ".Name";
        public const string PTitle = "CustomerProfile." + CustomerProfile.PTitle;
        public const string PCompany = "CustomerProfile." + CustomerProfile.PCompany;
        public const string PAddress = "CustomerProfile." + CustomerProfile.PAddress;
        public const string PAddress2 = "CustomerProfile." + CustomerProfile.PAddress2;
        public const string PPhone = "CustomerProfile." + CustomerProfile.PPhone;
        public const string PMobile = "CustomerProfile." + CustomerProfile.PMobile;
        public const string PFax = "CustomerProfile." + CustomerProfile.PFax;
        public const string PWebsite = "CustomerProfile." + CustomerProfile.PWebsite;
        public const string PAdvertisementSource = "AdvertisementSource";
        public const string PLastLoginDate = PAccount + ".LastLoginDate";
        public const string PNotes = "CustomerProfile." + CustomerProfile.PNotes;

        public const string PFullName = "CustomerProfile.FullName";
        public const string PFullAddress = "CustomerProfile.FullAddress";
        public const string PName = "CustomerProfile.Name";
        
        public const string PTown = "CustomerProfile.Town";
        /// <summary>
        /// These paths follow Town, then County, then Country through the profile, one relation per
        /// dot.
        /// </summary>
        public const string PCounty = "CustomerProfile.Town.County";
        public const string PCountry = "CustomerProfile.Town.County.Country";
        public const string PCurrency = "CustomerProfile." + CustomerProfile.PCurrency;

        private CustomerProfile customerProfile;
        private int? customerID;
        private Account account;
        private AdvertisementSource advertisementSource;
        private bool isDebugObject;
        private bool? isSubscriber;
        private bool hasAccount;
        private decimal? balance;

        #region Properties

        /// <summary>
        /// Carries a required check along with the primary-key marker.
        /// </summary>
        [DisplayName("CustomerID")]
        [PrimaryKey]
        [RequiredValidator]
        [Column]
        public int? CustomerID
        {
            get
            {
                return this.customerID;
            }
            set
            {
                this.customerID = value;
            }
        }

        /// <summary>
        /// The cascade marks the profile to be saved with the customer. No delete cascade is
        /// declared here, unlike the one on Account.
        /// </summary>
        [ManyToOneRelation(CustomerProfile.PCustomerProfileID, CustomerProfile.PCustomerProfileID, "CustomerProfiles", "CustomerProfileID")]        
        [SaveAction(norteNia.DAL.Enums.CascadeTypes.All)]
        public CustomerProfile CustomerProfile
        {
            get
            {
                return this.customerProfile;
            }
            set
            {
                this.customerProfile = value;
            }
        }

        /// <summary>
        /// Nullable, so a customer can be neither marked nor unmarked as a subscriber, whereas
        /// HasAccount below is a plain bool that defaults to false.
        /// </summary>
        [Column]
        [DisplayName("This user is a subscriber")]
        public bool? IsSubscriber
        {
            get
            {
                return this.isSubscriber;
            }
            set
            {
                this.isSubscriber = value;
            }
        }

        [DisplayName("Balance")]
        [Column]
        public decimal? Balance
        {
            get
            {
                return this.balance;
            }
            set
            {
                this.balance = value;
            }
        }

        [Column]     
        [DisplayName("Credit account enabled")]
        public bool HasAccount
        {
            get
            {
                return this.hasAccount;
            }
            set
            {
                this.hasAccount = value;
            }
        }

        

        /// <summary>
        /// The login account is cascaded on both save and delete, so it is stored and removed
        /// together with the customer.
        /// </summary>
        [ManyToOneRelation("AccountID", "AccountID",  "Accounts", "AccountID")]
        [SaveAction(norteNia.DAL.Enums.CascadeTypes.All)]
        [DeleteAction(norteNia.DAL.Enums.CascadeTypes.All)]
        public Account Account
        {
            get
            {
                return this.account;
            }
            set
            {
                this.account = value;
            }
        }

        /// <summary>
        /// This relation is optional, and its save cascade is None, so saving a customer stores
        /// only the reference to an existing source.
        /// </summary>
        [ManyToOneRelation("AdvertisementSourceID", "AdvertisementSourceID", "AdvertisementSources", "AdvertisementSourceID")]        
        [DisplayName("Advertisement source")]
        [SaveAction(norteNia.DAL.Enums.CascadeTypes.None)]
        [AllowNulls]        
        public AdvertisementSource AdvertisementSource
        {
            get
            {
                return this.advertisementSource;
            }
            set
            {
                this.advertisementSource = value;
            }
        }

        [DisplayName("IsDebugObject")]
        [Column]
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

        #endregion
        

        #region DBBusinessObject<Customer> implementation

        /// <summary>
        /// Routes the base class's data operations for Customer through the CustomerService
        /// singleton.
        /// </summary>
        public override norteNia.DAL.BusinessObjects.Factory<Customer> Factory
        {
            get { return 
                CustomerService.Instance; }
        }

        #endregion

        #region IUser Implementation

        /// <summary>
        /// Gives the name of the property that holds the Account, which is "Account".
        /// </summary>
        public string AccountPropertyName
        {
            get
            {
                return PAccount;
            }
        }        

        #endregion


        #region DBBusinessObject Implementation

        /// <summary>
        /// Returns the current CustomerConfig instance as the entity's configuration.
        /// </summary>
        public override IBaseEntityConfig Config
        {
            get { return Config<CustomerConfig>.Current; }
        }

        #endregion

        /// <summary>
        /// Shows the first and last name joined by a space. string.Format prints a null part as
        /// empty, so a missing last name leaves a trailing space. Without a loaded profile, it
        /// falls back to the base class's text.
        /// </summary>
        public override string ToString()
        {
            return this.CustomerProfile != null ? 
                string.Format("{0} {1}", this.CustomerProfile.FirstName, this.CustomerProfile.LastName)
                : base.ToString();
            
        }
    }
}
