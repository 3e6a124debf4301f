/*
 * Checks role saving and deletion on the shared shop database. A new administrator-level role is
 * granted exactly the default and back office default modules. A later save keeps those grants. A
 * role cannot be deleted while an account uses it, but once the account is gone it is deleted
 * together with its permission rows.
 */
using System.Linq;
using Core.DBO.Entity.Security;
using Core.DBO.Service.Security;
using Core.DBO.Static;
using Core.Tests.Shared;
using norteNia.BLL.Security.Static;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using Xunit;

namespace Core.Tests
{
    public class RolePermissionsTests : IClassFixture<ShopDatabase>
    {
        public RolePermissionsTests(ShopDatabase database)
        {
            database.Connect();
        }

        /// <summary>
        /// Reads the role's permission rows by its ID and returns their module IDs in ascending
        /// order, so they compare element by element with an expected array.
        /// </summary>
        private static int?[] PermittedModules(AccountType role)
        {
            return Factory<AccountTypePermission>.Current.GetItems(Expression.Equal("AccountType.AccountTypeID", role.AccountTypeID))
                .Select(p => p.Module.ModuleID).OrderBy(id => id).ToArray();
        }

        [Fact]
        public void SavingANewAdministratorRoleGrantsItTheDefaultModulesOnce()
        {
            AccountType role = new AccountType { Name = "Editors", IsEditable = true, AuthorityLevel = new AuthorityLevel { AuthorityLevelID = (int)AuthorityLevels.Administrator } };
            // The new role is saved through RoleService, and the assertion below expects its
            // default permission rows to exist straight after.
            Assert.True(RoleService.Instance.Save(role).IsSuccess);
            int?[] expected = { (int)Modules.Default, (int)Modules.BackOfficeDefault };
            Assert.Equal(expected, PermittedModules(role));
            // Its permission editor lists a row for every module.
            Assert.Equal(Factory<Module>.Current.GetCount(),
                Factory<ModuleAccountTypePermissions>.Current.GetCount(Expression.Equal(ModuleAccountTypePermissions.PAccountTypeID, role.AccountTypeID)));

            // A renamed role is no longer new and keeps what it has.
            role.Name = "Senior Editors";
            // This save goes through the entity itself, not RoleService, and must leave the two
            // grants as they were.
            Assert.True(role.Save().IsSuccess);
            Assert.Equal(expected, PermittedModules(role));
        }

        [Fact]
        public void ANewRoleIsDeletedWithItsPermissionsButNotWhileAnAccountHasIt()
        {
            AccountType role = new AccountType { Name = "Packers", IsEditable = true, AuthorityLevel = new AuthorityLevel { AuthorityLevelID = (int)AuthorityLevels.Administrator } };
            Assert.True(RoleService.Instance.Save(role).IsSuccess);
            Account account = new Account { AccountType = role, Login = "packer@example.com", Email = "packer@example.com" };
            Assert.True(account.Save().IsSuccess);

            // As the roles grid deletes the ticked roles.
            Assert.False(Factory<AccountType>.Current.Delete(role).IsSuccess);
            Assert.True(account.Delete().IsSuccess);
            Assert.True(Factory<AccountType>.Current.Delete(role).IsSuccess);
            // After the delete, no permission row refers to the role's ID any more.
            Assert.Empty(PermittedModules(role));
        }
    }
}
