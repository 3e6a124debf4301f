/*
 * Maps the ModuleAccountPermissions view, where each row ties one account and one permission type
 * to a module and carries the module's ID, name and enabled flag. The account and the permission
 * type load as related entities, and the constants give the property paths used to filter or sort
 * through them. Because the source is a view, Number serves as the row key.
 */
using norteNia.DAL.Attributes;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using Core.DBO.Config.Security;
using norteNia.DAL.Attributes.Schema;

namespace Core.DBO.Entity.Security
{
    /// <summary>
    /// Represents user account permissions to application modules.
    /// </summary>
    [Table("ModuleAccountPermissions", IsDebugable = false, IsView = true)]
    public class ModuleAccountPermissions : DBBusinessObject<ModuleAccountPermissions>
    {
        #region Properties' Names
        /// <summary>
        /// Dotted paths walk relations. PAuthorityLevelID goes three steps: from the account to its
        /// account type, then to that type's authority level.
        /// </summary>
        public const string PAccount = "Account";
        public const string PAccountID = "Account.AccountID";
        public const string PAuthorityLevelID = "Account.AccountType.AuthorityLevel.AuthorityLevelID";
        public const string PPermissionTypeID = "PermissionType.PermissionTypeID";
        public const string PPermissionType = "PermissionType";
        public const string PModuleID = "ModuleID";
        public const string PModuleName = "ModuleName";
        public const string PModuleEnabled = "ModuleEnabled";

        public const string PAccountLogin = "Account.Login";
        public const string PAccountAccountTypeName = "Account.AccountType.Name";
        public const string PPermissionTypeName = "PermissionType.Name";
        #endregion

        #region Fields
        Account account;
        PermissionType permissionType;

        /// <summary>
        /// Number is the row key of the view, not an account or module ID.
        /// </summary>
        int? number;
        int? moduleID;
        string moduleName;
        bool? moduleEnabled;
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
        /// Joins the view's AccountID column to Accounts.AccountID.
        /// </summary>
        [ManyToOneRelation("AccountID", "AccountID", "Accounts", "AccountID")]
        public Account Account
        {
            get { return account; }
            set { account = value; }
        }

        [ManyToOneRelation("PermissionTypeID", "PermissionTypeID", "PermissionTypes", "PermissionTypeID")]
        public PermissionType PermissionType
        {
            get { return permissionType; }
            set { permissionType = value; }
        }

        /// <summary>
        /// The view exposes these fields as Enabled and Name, and the Column attribute maps them to
        /// the module-prefixed property names.
        /// </summary>
        [Column(Column = "Enabled")]
        [DisplayName("Enabled")]
        public bool? ModuleEnabled
        {
            get { return moduleEnabled; }
            set { moduleEnabled = value; }
        }

        [Column(Column = "Name")]
        [DisplayName("Name")]
        public string ModuleName
        {
            get { return moduleName; }
            set { moduleName = value; }
        }

        public override IBaseEntityConfig Config
        {
            get { return Config<ModuleAccountPermissionsConfig>.Current; }
        }
        #endregion
    }
}
