/*
 * Resolves which permission type an account or role holds on a module, and chooses the login page
 * URL for a module and a required permission level. Its static methods query
 * Factory<Permissions>.Current rather than the instance field. That factory is set when Instance
 * is first read, so Instance must be touched before they run. GetPermissions grants Full to the
 * global administrator role without a query and returns Denied when nothing identifies the caller.
 * Otherwise it takes the permission row picked by an ordered query. The IPermissionsService
 * members forward to the statics.
 */
using System;
using Core.DBO.Entity.Security;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.Core.Security;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Orders;
using norteNia.BLL.Security;
using norteNia.BLL.Security.Static;
using Core.DBO.Static;
using norteNia.Core.Config.Constants;
namespace Core.DBO.Service.Security
{
    public class PermissionsService : Factory<Permissions>, IPermissionsService
    {
        /// <summary>
        /// The lock makes concurrent first reads of Instance create exactly one service and
        /// register it as the current Permissions factory once.
        /// </summary>
        private static readonly object syncRoot = new object();
        private static PermissionsService instance;
        public static PermissionsService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new PermissionsService();
                        Factory<Permissions>.Current = instance;
                    }
                    return instance;
                }
            }
        }
        /// <summary>
        /// Gets the permissions.
        /// </summary>
        /// <param name="accountID">The account ID.</param>
        /// <param name="roleID">The role ID.</param>
        /// <param name="moduleID">The module ID.</param>
        /// <returns></returns>
        public static PermissionTypes GetPermissions(int? accountID, int? roleID, int? moduleID)
        {
            // The role check loads the AccountType through RoleService.GetByID, which reads the
            // AccountTypeCollection cache before the database.
            if (roleID.HasValue && RoleService.Instance.IsGlobalAdministratorRole(roleID))
            {
                return PermissionTypes.Full;
            }
            // With neither an account nor a role there is nothing to match, so access is denied
            // without a query.
            if (!roleID.HasValue && !accountID.HasValue)
            {
                return PermissionTypes.Denied;
            }
            SelectQuery query = new SelectQuery();
            ICriterion criterion = null;
            // When both IDs are given, rows for either the account or the role match. For example,
            // accountID 5 and roleID 2 give AccountID = 5 OR AccountType.AccountTypeID = 2, which
            // is then ANDed with ModuleID. When only roleID is present, only role rows match.
            if (accountID != null)
            {
                criterion = Expression.Equal("AccountID", accountID);
                if (roleID != null)
                {
                    criterion = Expression.Or(criterion, Expression.Equal("AccountType.AccountTypeID", roleID));
                }
            }
            else
            {
                criterion = Expression.Equal("AccountType.AccountTypeID", roleID);
            }
            if (criterion != null)
            {
                query.AddWhereClause(Expression.And(criterion,
                    Expression.Equal("ModuleID", moduleID)));
            }
            // The candidates are ranked by AccountID descending, and rows with equal AccountID are
            // then ranked by higher PermissionTypeID first. GetUniqueResult is applied to this
            // ordered query.
            query.AddOrder(Order.Desc("AccountID").Add(Order.Desc("PermissionTypeID")));
            Permissions p = Factory<Permissions>.Current.GetUniqueResult(query) as Permissions;
            if (p != null)
            {
                // PermissionTypeID.Value throws InvalidOperationException if the found row has no
                // permission type.
                return (PermissionTypes)p.PermissionTypeID.Value;
            }
            return PermissionTypes.Denied;
        }
        /// <summary>
        /// Gets the permissions.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="moduleID">The module ID.</param>
        /// <returns></returns>
        public static PermissionTypes GetPermissions(Account account, int? moduleID)
        {
            // A null account or a null AccountType throws NullReferenceException here.
            return GetPermissions(account.AccountID, account.AccountType.AccountTypeID, moduleID);
        }
        /// <summary>
        /// Gets the global admin login URL.
        /// </summary>
        /// <returns></returns>
        public static string GetGlobalAdminLoginUrl()
        {
            // This returns an empty string when the global administrator authority level row is
            // absent.
            AuthorityLevel adminLevel = Factory<AuthorityLevel>.Current.GetByID((int)AuthorityLevels.GlobalAdministrator) as AuthorityLevel;
            if (adminLevel != null)
            {
                return adminLevel.LoginUrl;
            }
            return string.Empty;
        }
        /// <summary>
        /// Gets the login URL.
        /// </summary>
        /// <param name="moduleID">The module ID.</param>
        /// <param name="permissionsType">Type of the permissions.</param>
        /// <param name="pageUrl">The page URL.</param>
        /// <returns></returns>
        public static string GetLoginUrl(int? moduleID, PermissionTypes permissionsType, string pageUrl)
        {
            // A configured security area that matches pageUrl takes precedence over any permission
            // rows.
            Core.DBO.Entity.Security.Config.SiteSecurityArea area = norteNia.Core.Config.Constants.Config<Core.DBO.Entity.Security.Config.SecurityConfig>.Current.GetArea(pageUrl);
            if (area != null)
            {
                return area.LoginPageUrl;
            }
            SelectQuery q = new SelectQuery();
            // Otherwise the rows for this module that grant at least the requested permission are
            // ranked by highest permission type, then by authority level priority. The LoginUrl of
            // the row GetUniqueResult returns is used.
            q.AddWhereClause(Expression.And(Expression.GreatThenOrEqual("PermissionTypeID", (int)permissionsType),
                Expression.Equal("ModuleID", moduleID)));
            q.AddOrder(Order.Desc("PermissionTypeID").Add(Order.Desc("AccountType.AuthorityLevel.Priority")));
            Permissions p = Factory<Permissions>.Current.GetUniqueResult(q) as Permissions;
            if (p != null)
            {
                return p.LoginUrl;
            }
            // When no row qualifies, the method falls back to the global administrator login URL,
            // which may be empty.
            return GetGlobalAdminLoginUrl();
        }

        #region IPermissionsService Members
        /// <summary>
        /// Gets the permissions.
        /// </summary>
        /// <param name="accountID">The account ID.</param>
        /// <param name="roleID">The role ID.</param>
        /// <param name="moduleID">The module ID.</param>
        /// <returns></returns>
        PermissionTypes IPermissionsService.GetPermissions(int? accountID, int? roleID, int? moduleID)
        {
            return GetPermissions(accountID, roleID, moduleID);
        }
        /// <summary>
        /// Gets the login URL.
        /// </summary>
        /// <param name="moduleID">The module ID.</param>
        /// <param name="permissionsType">Type of the permissions.</param>
        /// <param name="pageUrl">The page URL.</param>
        /// <returns></returns>
        string IPermissionsService.GetLoginUrl(int? moduleID, PermissionTypes permissionsType, string pageUrl)
        {
            return GetLoginUrl(moduleID, permissionsType, pageUrl);
        }
        #endregion
    }
}
