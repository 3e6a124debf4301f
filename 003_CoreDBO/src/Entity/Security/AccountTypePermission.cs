/*
 * Maps a row of AccountTypePermissions that grants one role one permission type on one module, the
 * role-level counterpart of the per-account grants. Module is required, while the role and
 * permission type relations carry no validator. ModuleID and ToString both go through the Module
 * reference.
 */
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using norteNia.Validation.Attributes;
using Core.DBO.Config.Security;


namespace Core.DBO.Entity.Security
{
    [Table("AccountTypePermissions", IsDebugable = false)]
    public class AccountTypePermission : DBBusinessObject<AccountTypePermission>
    {
        #region Constant Fields

        public const string PAccountTypePermissionID = "AccountTypePermissionID";
        public const string PModuleID = "Module.ModuleID";
        public const string PAccountType = "AccountType";
        public const string PAccountTypeID = "AccountType.AccountTypeID";
        public const string PPermissionType = "PermissionType";
        public const string PPermissionTypeID = "PermissionType.PermissionTypeID";
        public const string PModule = "Module";


        #endregion

        #region Variables

        private int? accountTypePermissionID;
        private Module module;
        /// <summary>
        /// Holds the AccountType relation despite its name.
        /// </summary>
        private AccountType account;
        private PermissionType permissionType;
       
        #endregion

        [Column]
        [PrimaryKey]
        [RequiredValidator]
        [DisplayName("AccountTypePermission ID")]
        public int? AccountTypePermissionID
        {
            get { return accountTypePermissionID; }
            set { accountTypePermissionID = value; }
        }

        /// <summary>
        /// Not a column of its own: reads and writes go straight to the referenced Module's
        /// ModuleID, so Module must be set first, and a write changes that Module object for every
        /// holder of the same instance.
        /// </summary>
        public int? ModuleID
        {
            get { return Module.ModuleID; }
            set { Module.ModuleID = value; }

        }

        [ManyToOneRelation("ModuleID", "ModuleID", "Modules", "ModuleID")]
        [RequiredValidator]
        public Module Module
        {
            get { return module; }
            set { module = value; }
        }

        [ManyToOneRelation("AccountTypeID", "AccountTypeID", "AccountTypes", "AccountTypeID")]
        public AccountType AccountType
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
        /// Shows the module's Name, not its Title, so Module has to be loaded first.
        /// </summary>
        public override string ToString()
        {
            return Module.Name;
        }
    }
}
