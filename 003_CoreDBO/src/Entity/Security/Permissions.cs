/*
 * Maps rows of the Permissions view, marked IsView, which flattens account, role, permission type
 * and module into one record with a login page URL. Only the role is a relation; the account,
 * permission type and module appear as plain ID columns. PPriority reaches through the role into
 * its authority level, so criteria can use that priority. Factory returns the permissions service
 * and Config the shared permissions configuration.
 */
using System;
using norteNia.BLL.Security;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Service.Security;
using Core.DBO.Config.Security;

namespace Core.DBO.Entity.Security
{
    [Table("Permissions", IsView = true, IsDebugable = false)]
    public class Permissions :
            DBBusinessObject<Permissions>
    {
        #region Constant Fields

        public const string PAccountID = "AccountID";
        public const string PAccountTypeID = "AccountType.AccountTypeID";
        public const string PPriority = "AccountType.AuthorityLevel.Priority";
        /// <summary>
        /// Unlike the dotted paths, these name direct columns of the view.
        /// </summary>
        public const string PPermissionTypeID = "PermissionTypeID";
        public const string PModuleID = "ModuleID";
        public const string PLoginUrl = "LoginUrl";
        
        #endregion

        private int? accountID;
        private AccountType accountType;
        private int? permissionTypeID;
        private int? moduleID;
        /// <summary>
        /// Starts as empty text rather than null for a new object.
        /// </summary>
        private string loginUrl = string.Empty;
      
        [Column]
        [DisplayName("Account ID")]
        public int? AccountID
        {
            get { return accountID; }
            set { accountID = value; }
        }

        /// <summary>
        /// The only relation here, joined on AccountTypeID to the AccountTypes table, which is what
        /// lets PAccountTypeID and PPriority walk into the role.
        /// </summary>
        [ManyToOneRelation("AccountTypeID", "AccountTypeID", "AccountTypes", "AccountTypeID")]
        public AccountType AccountType
        {
            get { return accountType; }
            set { accountType = value; }
        }

        [Column]
        [DisplayName("Permissions Type ID")]
        public int? PermissionTypeID
        {
            get { return permissionTypeID; }
            set { permissionTypeID = value; }
        }
        
        [Column]
        [DisplayName("Module ID")]
        public int? ModuleID
        {
            get { return moduleID; }
            set { moduleID = value; }
        }

        [Column]
        [DisplayName("Login Page Url")]
        public string LoginUrl
        {
            get { return loginUrl; }
            set { loginUrl = value; }
        }

        public override Factory<Permissions> Factory
        {
            get { return PermissionsService.Instance; }
        }



        public override IBaseEntityConfig Config
        {
            get
            {
                return PermissionsConfig.Current;
            }
        }
    }
}
