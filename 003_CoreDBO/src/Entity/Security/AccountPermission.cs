/*
 * Maps a row of AccountPermissions that grants one account one permission type on one module,
 * holding all three as many-to-one relations joined by their ID columns. The dotted constants are
 * property paths that reach through those relations, for example Account.AccountID. ToString shows
 * the owning account's login, so Account has to be loaded first.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;
using Core.DBO.Config.Security;


namespace Core.DBO.Entity.Security
{
    [Table("AccountPermissions", IsDebugable = false)]
    public class AccountPermission : DBBusinessObject<AccountPermission>
    {
        #region Constant Fields

        public const string PAccountPermissionID = "AccountPermissionID";
        public const string PAccount = "Account";
        public const string PAccountID = "Account.AccountID";
        public const string PPermissionType = "PermissionType";
        public const string PPermissionTypeID = "PermissionType.PermissionTypeID";
        public const string PModule = "Module";
        public const string PModuleID = "Module.ModuleID";


        #endregion

        #region Variables

        private int? accountPermissionID;
        private Account account;
        private PermissionType permissionType;
        private Module module;

        #endregion


        [Column]
        [PrimaryKey]
        [RequiredValidator]
        [DisplayName("AccountPermission ID")]
        public int? AccountPermissionID
        {
            get { return accountPermissionID; }
            set { accountPermissionID = value; }
        }

        /// <summary>
        /// Joined on the AccountID column to the Accounts table; unlike the primary key, none of
        /// the three relations carries a RequiredValidator.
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

        [ManyToOneRelation("ModuleID", "ModuleID", "Modules", "ModuleID")]
        public Module Module
        {
            get { return module; }
            set { module = value; }
        }

        /// <summary>
        /// Uses the account's Login rather than anything about the permission itself.
        /// </summary>
        public override string ToString()
        {
            return Account.Login;
        }
    }
}
