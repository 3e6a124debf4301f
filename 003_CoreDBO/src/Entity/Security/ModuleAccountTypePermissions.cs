/*
 * Maps the ModuleAccountTypePermissions view, where each row grants one account type a permission
 * type on a module and carries the module's ID, name and enabled flag. It keys rows by account
 * type instead of by account. Its constants therefore reach the authority level in two steps and
 * add the account type's IsEditable flag. Number acts as the row key.
 */
using System;
using norteNia.DAL.Attributes;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Config.Security;
using norteNia.Core.Config.Constants;

namespace Core.DBO.Entity.Security
{
    [Table("ModuleAccountTypePermissions", IsDebugable = false, IsView = true)]
    public class ModuleAccountTypePermissions : DBBusinessObject<ModuleAccountTypePermissions>
    {
        #region Properties' Names
        public const string PAccountType = "AccountType";
        public const string PAccountTypeID = "AccountType.AccountTypeID";
        /// <summary>
        /// Lets callers filter on whether the account type itself is editable.
        /// </summary>
        public const string PAccountTypeIsEditable = "AccountType.IsEditable";
        public const string PAuthorityLevelID = "AccountType.AuthorityLevel.AuthorityLevelID";
        public const string PPermissionTypeID = "PermissionType.PermissionTypeID";
        public const string PPermissionType = "PermissionType";
        public const string PModuleID = "ModuleID";
        public const string PModuleEnabled = "ModuleEnabled";
        public const string PModuleName = "ModuleName";

        public const string PAccountTypeName = "AccountType.Name";
        public const string PAccountTypeAuthorityLevelName = "AccountType.AuthorityLevel.Name";
        public const string PPermissionTypeName = "PermissionType.Name";        
        #endregion

        #region Fields
        AccountType accountType;
        PermissionType permissionType;
        int? moduleID;
        string moduleName;
        bool? moduleEnabled;
        /// <summary>
        /// The row key of the view, which identifies the row and nothing more.
        /// </summary>
        int? number;
        #endregion

        #region Properties
        [Column]
        [PrimaryKey]
        [DisplayName("Number")]
        public int? Number
        {
            get { return number; }
            set { number = value; }
        }

        [DisplayName("Module ID")]
        [Column]
        public int? ModuleID
        {
            get { return moduleID; }
            set { moduleID = value; }
        }

        /// <summary>
        /// Joins the view's AccountTypeID column to AccountTypes.AccountTypeID. Unlike the
        /// permission type relation, it also carries a Column attribute.
        /// </summary>
        [ManyToOneRelation("AccountTypeID", "AccountTypeID", "AccountTypes", "AccountTypeID")]
        [Column]
        [DisplayName("Account Type")]
        public AccountType AccountType
        {
            get { return accountType; }
            set { accountType = value; }
        }

        [ManyToOneRelation("PermissionTypeID", "PermissionTypeID", "PermissionTypes", "PermissionTypeID")]
        public PermissionType PermissionType
        {
            get { return permissionType; }
            set { permissionType = value; }
        }

        /// <summary>
        /// Read from the view's Enabled and Name columns.
        /// </summary>
        [DisplayName("Enabled")]
        [Column(Column = "Enabled")]
        public bool? ModuleEnabled
        {
            get { return moduleEnabled; }
            set { moduleEnabled = value; }
        }

        [DisplayName("Name")]
        [Column(Column = "Name")]
        public string ModuleName
        {
            get { return moduleName; }
            set { moduleName = value; }
        }

        #endregion

        /// <summary>
        /// Settings come from ModuleAccountTypePermissionsConfig.
        /// </summary>
        public override IBaseEntityConfig Config
        {
            get { return Config<ModuleAccountTypePermissionsConfig>.Current; }
        }
    }
}
