using System;
using System.Collections.Generic;
using System.Linq;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.Security;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Static;
using norteNia.Core.EventArguments;
using norteNia.Core.Security;
using norteNia.BLL.Security.Static;
using norteNia.Core.Commands;
namespace Core.DBO.Service.Security
{
    /// <summary>
    /// Data access for roles (account types). Reads by ID go through AccountTypeCollection first,
    /// and every save refreshes that cache; a newly created role also gets its default module
    /// permissions.
    /// </summary>
    public class RoleService : Factory<AccountType>
    {
        /// <summary>
        /// Synchronization root.
        /// </summary>
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static RoleService instance;
        /// <summary>
        /// Singleton instance.
        /// </summary>
        public static RoleService Instance
        {
            get
            {
                // The whole check-and-create runs under the lock, so only one instance is ever
                // built and registered as Factory<AccountType>.Current. Every call takes the lock,
                // including after the instance exists.
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new RoleService();
                        // Registering the instance makes static code that goes through
                        // Factory<AccountType>.Current use this subclass and its cache-aware
                        // GetByID.
                        Factory<AccountType>.Current = instance;
                    }
                    return instance;
                }
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="RoleService"/> class.
        /// </summary>
        protected RoleService()
        {
            // The handler is attached once, since the constructor runs only through Instance.
            EntitySaved += EntitySavedHandler;
        }
        /// <summary>
        /// Returns the entity from the database or from cache if it does exist.
        /// </summary>
        /// <param name="id">The entity ID.</param>
        /// <returns>entity with a given <paramref name="id"/></returns>
        public override AccountType GetByID(int? id)
        {
            // A cache hit skips the database entirely, so the result is only as current as the
            // last save that passed through EntitySavedHandler.
            if (AccountTypeCollection.Instance.ContainsKey(id))
            {
                return AccountTypeCollection.Instance[id] as AccountType;
            }
            return base.GetByID(id);
        }
        /// <summary>
        /// Entities the saved handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="norteNia.Core.EventArguments.EventArgs&lt;AccountType&gt;"/> instance containing the event data.</param>
        private void EntitySavedHandler(object sender, EventArgs<AccountType> e)
        {
            // An entity without an ID is not cached, because the collection is keyed by
            // AccountTypeID.
            if (e.Item.AccountTypeID.HasValue)
            {
                AccountTypeCollection.Instance[e.Item.AccountTypeID] = e.Item;
            }
        }
        /// <summary>
        /// Saves the role; a new one then gets its initial permissions. Newness is read before the
        /// save, since the insert clears IsNew before EntitySaved fires.
        /// </summary>
        public override CommandResultInfo Save(AccountType item)
        {
            bool isNew = item.IsNew;
            CommandResultInfo result = base.Save(item);
            if (isNew && result.IsSuccess)
            {
                GenerateInitialPermissions(item);
            }
            return result;
        }
        /// <summary>
        /// Determines whether the specified role is customer role.
        /// </summary>
        /// <param name="role">The role.</param>
        /// <returns>
        /// 	<c>true</c> if the specified role is customer role; otherwise, <c>false</c>.
        /// </returns>
        public bool IsCustomerRole(AccountType role)
        {
            // AuthorityLevel must be loaded on a non-null role, or this throws.
            return (role != null) && (role.AuthorityLevel.AuthorityLevelID == (int)AuthorityLevels.Customer);
        }
        /// <summary>
        /// Determines whether the specified role is administrator role.
        /// </summary>
        /// <param name="role">The role.</param>
        /// <returns>
        /// 	<c>true</c> if the specified role is administrator role; otherwise, <c>false</c>.
        /// </returns>
        public bool IsAdministratorRole(AccountType role)
        {
            return (role != null) && (role.AuthorityLevel.AuthorityLevelID == (int)AuthorityLevels.Administrator);
        }
        /// <summary>
        /// Determines whether the specified role is global administrator role.
        /// </summary>
        /// <param name="role">The role.</param>
        /// <returns>
        /// 	<c>true</c> if the specified role is global administrator role; otherwise, <c>false</c>.
        /// </returns>
        public bool IsGlobalAdministratorRole(AccountType role)
        {
            return (role != null) && (role.AuthorityLevel.AuthorityLevelID == (int)AuthorityLevels.GlobalAdministrator);
        }
        /// <summary>
        /// Determines whether the specified role is customer role.
        /// </summary>
        /// <param name="accountTypeID">The role ID.</param>
        /// <returns>
        /// 	<c>true</c> if the specified role is customer role; otherwise, <c>false</c>.
        /// </returns>
        public bool IsCustomerRole(int? accountTypeID)
        {
            // The ID overloads go through GetByID, so they use the cache and return false for an
            // unknown or null ID.
            AccountType type = GetByID(accountTypeID) as AccountType;
            return (type != null) && (type.AuthorityLevel.AuthorityLevelID == ((int)AuthorityLevels.Customer));
        }
        /// <summary>
        /// Determines whether the specified role is administrator role.
        /// </summary>
        /// <param name="accountTypeID">The role ID.</param>
        /// <returns>
        /// 	<c>true</c> if the specified role is administrator role; otherwise, <c>false</c>.
        /// </returns>
        public bool IsAdministratorRole(int? accountTypeID)
        {
            AccountType type = GetByID(accountTypeID) as AccountType;
            return (type != null) && (type.AuthorityLevel.AuthorityLevelID == ((int)AuthorityLevels.Administrator));
        }
        /// <summary>
        /// Determines whether the specified role is global administrator role.
        /// </summary>
        /// <param name="accountTypeID">The role ID.</param>
        /// <returns>
        /// 	<c>true</c> if the specified role is global administrator role; otherwise, <c>false</c>.
        /// </returns>
        public bool IsGlobalAdministratorRole(int? accountTypeID)
        {
            AccountType type = GetByID(accountTypeID) as AccountType;
            return (type != null) && (type.AuthorityLevel.AuthorityLevelID == ((int)AuthorityLevels.GlobalAdministrator));
        }
        /// <summary>
        /// Gets roles list by authority level.
        /// </summary>
        /// <param name="level">The authority level.</param>
        /// <returns>Roles with a given authority level.</returns>
        public List<AccountType> GetRolesByAuthorityLevel(AuthorityLevels level)
        {
            return GetItems(Expression.Equal("AuthorityLevel.AuthorityLevelID", (int)level));
        }
        /// <summary>
        /// Gets the default role.
        /// </summary>
        /// <param name="level">The level.</param>
        /// <returns></returns>
        public AccountType GetDefaultRole(AuthorityLevels level)
        {
            // The default role for a level is the non-editable one, where a null IsEditable counts
            // as not editable.
            ICriterion notEditableCriterion =
                Expression.Equal("IsEditable", false).
                Or(Expression.Equal("IsEditable", null));
            ICriterion criterion = Expression.And(Expression.Equal("AuthorityLevel.AuthorityLevelID", (int)level), notEditableCriterion);
            // This assumes at most one non-editable role exists per authority level.
            return GetUniqueResult(criterion);
        }
        /// <summary>
        /// Gets role by name.
        /// </summary>
        /// <param name="name">Role name.</param>
        /// <returns>Role</returns>
        public AccountType GetByName(string name)
        {
            return GetUniqueResult(Expression.Equal("Name", name));
        }
        /// <summary>
        /// Generates the initial permissions.
        /// </summary>
        /// <param name="role">The role.</param>
        private void GenerateInitialPermissions(AccountType role)
        {
            // Every new role gets full rights on the Default module. Administrator roles
            // additionally get BackOfficeDefault and customer roles get FrontEnd, and a global
            // administrator gets neither extra. Each grant is saved as its own row.
            CreatePermission(role, Modules.Default, PermissionTypes.Full);
            if (IsAdministratorRole(role))
            {
                CreatePermission(role, Modules.BackOfficeDefault, PermissionTypes.Full);
            }
            if (IsCustomerRole(role))
            {
                CreatePermission(role, Modules.FrontEnd, PermissionTypes.Full);
            }
        }
        /// <summary>
        /// Creates the permission.
        /// </summary>
        /// <param name="role">The role.</param>
        /// <param name="module">The module.</param>
        /// <param name="permissions">The permissions.</param>
        private void CreatePermission(AccountType role, Modules module, PermissionTypes permissions)
        {
            // Module and PermissionType are built with only their IDs set, so this depends on
            // those rows already existing in the database.
            AccountTypePermission p = new AccountTypePermission()
            { AccountType = role, Module = new Module { ModuleID = (int)module }, PermissionType = new PermissionType { PermissionTypeID = (int)permissions } };
            p.Save();
        }
    }
}
