/*
 * Maps a role row of AccountTypes, with a name, an authority level, a site ID and an editable
 * flag. Validation for Name and AuthorityLevel is declared twice, once for the default rule set
 * and once for the Grid rule set, so both apply the same required and 50-character rules. Factory
 * returns the role service, Config the shared account type configuration, and Condition limits
 * rows to the current site.
 */
using System;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;
using norteNia.Core.Validation.Regex;
using norteNia.DAL.Queries.Expressions;
using norteNia.BLL.Web;
using Core.DBO.Service.Security;
using Core.DBO.Config.Security;

namespace Core.DBO.Entity.Security
{
    [Table("AccountTypes", EntityTitle = "Role", IsDebugable = false)]
    public class AccountType : DBBusinessObject<AccountType>, IDefaultFilter
    {
        #region Constant Fields

        public const string DefaultLoginUrl = "Default.aspx";
        public const string PAccountTypeID = "AccountTypeID";
        public const string PAuthorityLevelID = "AuthorityLevel.AuthorityLevelID";
        public const string PAuthorityLevelName = "AuthorityLevel.Name";
        public const string PName = "Name";
        public const string PSiteID = "SiteID";
        public const string PIsEditable = "IsEditable";
       
        #endregion

        #region Variables

        int? accountTypeID;
        /// <summary>
        /// Starts as an empty string, so ToString on a new role returns empty text rather than
        /// null.
        /// </summary>
        private string name = string.Empty;
        private AuthorityLevel authorityLevel;
        private int? siteID;
        private bool? isEditable;
        #endregion

        #region Methods

        public override Factory<AccountType> Factory
        {
            get { return RoleService.Instance; }
        }

        #endregion

        #region Properties

        [Column]
        [RequiredValidator]
        [PrimaryKey]
        [DisplayName("Account Type ID")]
        public int? AccountTypeID
        {
            get { return accountTypeID; }
            set { accountTypeID = value; }
        }

        /// <summary>
        /// The default rule set checks required first (order 1), then length (order 2); the Grid
        /// set gives its length check order 3 and its required check no order.
        /// </summary>
        [Column]
        [StringMaxLengthValidator(MaxLength=50,OrderNumber=3, RuleSet="Grid")]
        [RequiredValidator(RuleSet = "Grid")]
        [RequiredValidator(OrderNumber = 1)]
        [StringMaxLengthValidator(MaxLength = 50, OrderNumber = 2)]
        [DisplayName("Account Type Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [ManyToOneRelation("AuthorityLevelID", "AuthorityLevelID", "AuthorityLevels", "AuthorityLevelID")]
        [DisplayName("Authority Level")]
        [RequiredValidator]
        [RequiredValidator(RuleSet = "Grid")]
        public AuthorityLevel AuthorityLevel
        {
            get { return authorityLevel; }
            set { authorityLevel= value; }
        }

        [Column]
        public int? SiteID
        {
            get { return siteID; }
            set { siteID = value; }
        }

        /// <summary>
        /// Nullable, so a role can hold no stored answer; nothing in this class turns null into
        /// false.
        /// </summary>
        [Column]
        [DisplayName("Is Editable")]
        public bool? IsEditable
        {
            get{ return this.isEditable;}
            set { this.isEditable = value;}
        }

        #endregion

        #region IDefaultFilter Members

        /// <summary>
        /// Built on each read from the current application instance's site ID.
        /// </summary>
        public ICriterion Condition
        {
            get
            {
                return Expression.Equal(PSiteID, ApplicationInstance.Instance.SiteID);
            }
        }

        #endregion

        public override string ToString()
        {
            return this.Name;
        }

        #region IEntityConfig logic

        public override IBaseEntityConfig Config
        {
            get
            {
                return AccountTypeConfig.Current;
            }
        }

        #endregion
    }
}
