/*
 * Describes an administrator row that holds a first and last name and links a login Account, which
 * is saved and deleted with it. The table is marked as not debuggable. The path constants reach
 * through Account into its account type and authority level, so queries can filter administrators
 * by permission. AdministratorService.Instance supplies the factory, AdministratorConfig supplies
 * the configuration, and the login is used as the display text.
 */
using System;
using System.Linq;
using norteNia.Core.Config.Constants;
using Core.DBO.Service.Security;
using Core.DBO.Config.Security;
using norteNia.DAL.Attributes.Schema;
using norteNia.Validation.Attributes;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Entity.Security
{
    [Table("Administrators", IsDebugable = false, EntityTitle = "Administrator")]
    public class Administrator : DBBusinessObject<Administrator>, IUser
    {
        public const string PAdministratorID = "AdministratorID";
        public const string PFirstName = "FirstName";
        public const string PLastName = "LastName";
        public const string PName = "Name";        
        public const string PAccount = "Account";
        public const string PAccountID = "Account.AccountID";
        /// <summary>
        /// Follows Account → AccountType → AuthorityLevel, one relation per dot, to reach the
        /// authority level's key.
        /// </summary>
        public const string PAuthorityLevelID = "Account.AccountType.AuthorityLevel.AuthorityLevelID";
        public const string PAccountTypeID = "Account.AccountType.AccountTypeID";
        public const string PAccountLogin = "Account.Login";
        public const string PAccountPassword = "Account.Password";
        public const string PAccountConfirmPassword = "Account.ConfirmPassword";
        public const string PAccountEmail = "Account.Email";
        public const string PAccountAccountType = "Account.AccountType";
        public const string PAccountLastLoginDate = "Account.LastLoginDate";
        public const string PAccountLastLoginDateName = "Account.AccountType.Name";

       
        private int? administratorID;
        private string firstName;
        private string lastName;
        private Account account;

        #region Properties
        
        [Column]
        [PrimaryKey]
        [RequiredValidator]
        [DisplayName("AdministratorID")]
        public int? AdministratorID
        {
            get
            {
                return this.administratorID;
            }
            set
            {
                this.administratorID = value;
            }
        }



        /// <summary>
        /// OrderNumber makes presence the first check, so an empty name does not also fail the
        /// 255-character limit check.
        /// </summary>
        [Column]
        [RequiredValidator(OrderNumber = 1)]
        [DisplayName("First Name")]
        [StringMaxLengthValidator(MaxLength = 255, OrderNumber = 2)]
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
        [RequiredValidator(OrderNumber = 1)]
        [StringMaxLengthValidator(MaxLength = 255, OrderNumber = 2)]
        [DisplayName("Last Name")]        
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

        /// <summary>
        /// Save and delete both cascade, so the account is stored and removed together with the
        /// administrator.
        /// </summary>
        [ManyToOneRelation("AccountID", "AccountID", "Accounts", "AccountID")]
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

        #endregion

        /// <summary>
        /// Returns the name only when both first and last name are non-empty, otherwise an empty
        /// string. Unlike CustomerProfile.Name, a half-filled name never shows up here.
        /// </summary>
        [CompositeProperty(PFirstName, PLastName)]
        public string Name
        {
            get
            {
                if (!string.IsNullOrEmpty(this.FirstName) && !string.IsNullOrEmpty(this.LastName))
                    return String.Format("{0} {1}", this.FirstName, this.LastName);

                return string.Empty;

            }
        }

        #region IUser Implementation

        /// <summary>
        /// Gives the name of the property that holds the Account, which is "Account".
        /// </summary>
        public string AccountPropertyName
        {
            get { return PAccount; }
        }

        #endregion

        #region DBBusinessObject<Administrator> Members

        public override norteNia.DAL.BusinessObjects.Factory<Administrator> Factory
        {
            get { return AdministratorService.Instance; }
        }
        #endregion DBBusinessObject<Administrator> Members

        #region DBBusinessObject Members
        public override IBaseEntityConfig Config
        {
            get { return Config<AdministratorConfig>.Current; }
        }        
        #endregion


        /// <summary>
        /// Shows the account's login, and falls back to the base class's text when no account is
        /// loaded.
        /// </summary>
        public override string ToString()
        {
            if (this.Account != null)
                return this.Account.Login;
            return base.ToString();
        }
    }
}
