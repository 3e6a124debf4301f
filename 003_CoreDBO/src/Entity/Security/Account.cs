/*
 * Represents a login account stored in the Accounts table, with login and email, a salted password
 * hash, dates, a failed-attempt counter, a role and a site ID. Setting Password turns the plain
 * text into a fresh salt and hash, while the text itself and ConfirmPassword are not mapped as
 * columns. IsLocked reads and writes the failed-attempt counter against a limit of three. The
 * ISystemUser members expose the role check, the last login date and a cached identity, Condition
 * ties queries to the current site, and Factory supplies the account service.
 */
using System;
using System.Security.Principal;
using norteNia.BLL.Security;
using norteNia.Core.Utilities;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.Validation.Attributes;
using Core.DBO.Service.Security;
using norteNia.BLL.Web;
using Core.DBO.Entity.Security.Validation;
using norteNia.Core.Validation.Regex;
using Core.DBO.Config.Security;


namespace Core.DBO.Entity.Security
{
    [Table("Accounts", IsDebugable = false)]
    public class Account : DBBusinessObject<Account>, ISystemUser, IDefaultFilter
    {
        #region Configuration
        
        /// <summary>
        /// Placeholder for a stored password; assigning exactly this text to an existing account
        /// leaves its hash and salt unchanged.
        /// </summary>
        public const string PasswordMask = "**********";
        /// <summary>
        /// IsLocked reports true once IncorrectPasswordAttempt reaches this count.
        /// </summary>
        public const int MaxIncorrectPasswordAttempt = 3;

        // Column names 
        public const string PAccountID = "AccountID";
        public const string PLogin = "Login";
        public const string PHash = "Hash";
        public const string PSalt = "Salt";
        public const string PEmail = "Email";
        public const string PCreationDate = "CreationDate";
        public const string PLastLoginDate = "LastLoginDate";
        public const string PIncorrectPasswordAttempt = "IncorrectPasswordAttempt";
        public const string PAccountType = "AccountType";
        public const string PAccountTypeID = "AccountType.AccountTypeID";
        public const string PAuthorityLevelID = "AccountType.AuthorityLevel.AuthorityLevelID";
        public const string PSiteID = "SiteID";

        #endregion

        #region Private Variables

        private int? accountID;
        private AccountType accountType;
        private string login;
        private string hash;
        private string salt;
        private string password;
        private string confirmPassword;
        private string email;
        private DateTime? creationDate;
        private DateTime? lastLoginDate;
        private int? incorrectPasswordAttempt;
        private IIdentity identity;
        private int? siteID;
        #endregion

        #region Methods

        public override Factory<Account> Factory
        {
            get
            {
                 return AccountService.Instance;
            }
        }

        /// <summary>
        /// Compares the role with the account type's Name using case-sensitive ordinal equality, so
        /// "Admin" does not match "admin"; an account with no type is in no role.
        /// </summary>
        public bool IsInRole(string role)
        {
            return accountType!=null && accountType.Name.Equals(role);
        }

        #endregion

        #region Properties

        /// <summary>
        /// ID
        /// </summary>
        [Column]
        [DisplayName("Account Number")]
        [PrimaryKey]
        public int? AccountID
        {
            get { return accountID; }
            set { accountID = value; }
        }

        /// <summary>
        /// Type
        /// </summary>
        [DisplayName("Role")]
        [ManyToOneRelation("AccountTypeID", "AccountTypeID", "AccountTypes", "AccountTypeID")]
        [RequiredValidator]
        public AccountType AccountType
        {
            get { return accountType; }
            set { accountType = value; }
        }

        /// <summary>
        /// Email/ Login
        /// </summary>
        [Column]
        [DisplayName("Login")]
        [UniqueValidator(CheckerType = typeof(AccountUniqueChecker))]
        [StringRangeLengthValidator(MinLength = 6, MaxLength = 50)]
        [RequiredValidator]
        public string Login
        {
            get { return login; }
            set { login = value; }
        }

        /// <summary>
        /// Hash
        /// </summary>        
        [Column]
        [DisplayName("Hash")]
        [StringRangeLengthValidator(MinLength = 6, MaxLength = 256)]
        public string Hash
        {
            get { return hash; }
            set { hash = value; }
        }

        /// <summary>
        /// Salt
        /// </summary>        
        [Column]
        [DisplayName("Salt")]
        [StringRangeLengthValidator(MinLength = 6, MaxLength=256)]
        public string Salt
        {
            get { return salt; }
            set { salt = value; }
        }

        /// <summary>
        /// EMail
        /// </summary>
        /// RegularExpressionValidator
        [Column]
        [DisplayName("Email")]
        [RegularExpressionValidator(RegexKey = RegexTemplates.Email)]
        [UniqueValidator(CheckerType = typeof(AccountUniqueChecker))]
        [StringMaxLengthValidator(MaxLength = 255)]
        [RequiredValidator]
        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        /// <summary>
        /// CreationDate
        /// </summary>
        [Column]
        [DisplayName("Creation Date")]
        public DateTime? CreationDate
        {
            get { return creationDate; }
            set { creationDate = value; }
        }

        /// <summary>
        /// LastLogin
        /// </summary>
        [Column]
        [DisplayName("Last Login Date")]
        public DateTime? LastLoginDate
        {
            get { return lastLoginDate; }
            set { lastLoginDate = value; }
        }

        [Column]
        [DisplayName("Incorrect Password Count")]
        public int? IncorrectPasswordAttempt
        {
            get { return incorrectPasswordAttempt; }
            set { incorrectPasswordAttempt = value; }
        }

        /// <summary>
        /// Only Hash and Salt are columns, so the plain text lives on this instance alone. The
        /// setter hashes when the account is new or the value differs from PasswordMask: a new
        /// account given the mask is still hashed, while an existing one given the mask keeps its
        /// stored hash. Each hashing builds a new Password, so the salt changes on every real
        /// assignment.
        /// </summary>
        [DisplayName("Password")]
        [StringRangeLengthValidator(MinLength = 6, MaxLength = 256)]
        [RequiredValidator]
        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                if (IsNew || !password.Equals(PasswordMask))
                {
                    Password p = new Password();
                    p.GenerateHash(value);
                    // Writes the fields directly rather than going through the Hash and Salt
                    // setters.
                    this.salt = p.Salt;
                    this.hash = p.Hash;
                }
            }
        }

        /// <summary>
        /// Not a column; it is held on this object only and is not compared with Password in this
        /// class.
        /// </summary>
        [DisplayName("Confirm Password")]
        [StringRangeLengthValidator(MinLength = 6, MaxLength = 256)]
        [RequiredValidator]
        public string ConfirmPassword
        {
            get { return confirmPassword; }
            set { confirmPassword = value; }
        }

        [Column]
        public int? SiteID
        {
            get { return siteID; }
            set { siteID = value; }
        }

        /// <summary>
        /// Read-only shortcut through AccountType, so AccountType has to be set before it is read.
        /// </summary>
        public int? AccountTypeID
        {
            get { return accountType.AccountTypeID; }
        }

        /// <summary>
        /// With a null counter the lifted comparison gives false, so an account with no recorded
        /// attempts is unlocked; a count of 2 is unlocked and 3 or more is locked. Setting true
        /// stores exactly 3 and setting false resets the counter to 0.
        /// </summary>
        public bool IsLocked
        {
            get 
            {
                return IncorrectPasswordAttempt >= MaxIncorrectPasswordAttempt;
            }
            set
            {
                if (value)
                    IncorrectPasswordAttempt = MaxIncorrectPasswordAttempt;
                else
                    IncorrectPasswordAttempt = 0;
            }

        }

        /// <summary>
        /// Explicit ISystemUser view that maps a null date to DateTime.MinValue; writing goes into
        /// the nullable property, so writing MinValue stores MinValue rather than null.
        /// </summary>
        DateTime ISystemUser.LastLoginDate
        {
            get
            {
                if ( LastLoginDate != null)
                    return LastLoginDate.Value;
                else
                return DateTime.MinValue;
            }
            set
            {
                LastLoginDate = value;
            }
        }

        /// <summary>
        /// Built on first read from Login, with the account type's name passed as the identity's
        /// authentication type (empty when there is no type), then cached; later changes to Login
        /// or AccountType are not reflected.
        /// </summary>
        public IIdentity Identity
        {
            get
            {
                if (identity == null)
                {
                    string typeName = string.Empty;
                    if (AccountType != null)
                        typeName = AccountType.Name;
                    identity = new GenericIdentity(Login, typeName);
                }
                return identity;

            }
        }

        #endregion

        #region IDefaultFilter Members

        /// <summary>
        /// Equality criterion on SiteID against the current application instance's site ID, built
        /// anew on each read.
        /// </summary>
        public ICriterion Condition
        {
            get
            {
                return Expression.Equal(PSiteID, ApplicationInstance.Instance.SiteID);
            }
        }

        #endregion
    }
}
