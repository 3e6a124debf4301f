using System;
using Core.DBO.Entity.Security;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using norteNia.BLL.Security;
using norteNia.BLL.Security.Static;
namespace Core.DBO.Service.Security
{
    /// <summary>
    /// Account service for back-office users. Lookups and validation accept accounts at either the
    /// Administrator or GlobalAdministrator authority level, trying Administrator first.
    /// </summary>
    public class AdministratorService : Factory<Administrator>, IAccountService
    {
        /// <summary>
        /// Synchronization root.
        /// </summary>
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static AdministratorService instance;
        /// <summary>
        /// Singleton instance.
        /// </summary>
        public static AdministratorService Instance
        {
            get
            {
                // The lock makes creation and registration as Factory<Administrator>.Current
                // happen exactly once.
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new AdministratorService();
                        Factory<Administrator>.Current = instance;
                    }
                    return instance;
                }
            }
        }
        #region IAccountService Members
        /// <summary>
        /// Gets the account by login.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <returns></returns>
        ISystemUser IAccountService.GetAccountByLogin(string login)
        {
            return GetAccountByLogin(login);
        }
        /// <summary>
        /// Gets the account by credentials.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <param name="userData">The user data.</param>
        /// <returns></returns>
        ISystemUser IAccountService.GetAccountByCredentials(string login, string userData)
        {
            return GetAccountByCredentials(login, userData);
        }
        /// <summary>
        /// Validates the account.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <param name="inputPassword">The input password.</param>
        /// <returns></returns>
        AccountValidateResult IAccountService.ValidateAccount(string login, string inputPassword)
        {
            return ValidateAccount(login, inputPassword);
        }
        /// <summary>
        /// Saves the specified account.
        /// </summary>
        /// <param name="account">The account.</param>
        void IAccountService.Save(ISystemUser account)
        {
            // The object is saved through Account.Save, so anything that is not an Account is
            // silently ignored.
            Account acc = account as Account;
            if (acc != null)
            {
                acc.Save();
            }
        }
        #endregion
        /// <summary>
        /// Gets the account by login.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <returns></returns>
        public static ISystemUser GetAccountByLogin(string login)
        {
            // The results are Account objects, not Administrator entities; GetByAccount maps an
            // account to its Administrator row.
            Account acc = AccountService.GetAccountByLogin(login, (int)AuthorityLevels.Administrator);
            if (acc == null)
            {
                acc = AccountService.GetAccountByLogin(login, (int)AuthorityLevels.GlobalAdministrator);
            }
            return acc;
        }
        /// <summary>
        /// Gets the account by credentials.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <param name="hash">The hash.</param>
        /// <returns></returns>
        public static ISystemUser GetAccountByCredentials(string login, string hash)
        {
            Account acc = AccountService.GetAccountByCredentials(login, hash, (int)AuthorityLevels.Administrator);
            if (acc == null)
            {
                acc = AccountService.GetAccountByCredentials(login, hash, (int)AuthorityLevels.GlobalAdministrator);
            }
            return acc;
        }
        /// <summary>
        /// Validates the account.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <param name="inputPassword">The input password.</param>
        /// <returns></returns>
        public static AccountValidateResult ValidateAccount(string login, string inputPassword)
        {
            // Any failure at the Administrator level, including a wrong password or a lock,
            // triggers a retry at GlobalAdministrator level. The caller therefore sees the second
            // result, usually WrongLogin when the login belongs to a plain administrator.
            AccountValidateResult result = AccountService.ValidateAccount(login, inputPassword, (int)AuthorityLevels.Administrator);
            if (!result.Equals(AccountValidateResult.Success))
            {
                result = AccountService.ValidateAccount(login, inputPassword, (int)AuthorityLevels.GlobalAdministrator);
            }
            return result;
        }
        /// <summary>
        /// Gets the by account.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <returns></returns>
        public Administrator GetByAccount(Account account)
        {
            // The account argument must not be null.
            return GetUniqueResult(Expression.Equal("Account.AccountID", account.AccountID));
        }
        /// <summary>
        /// Gets the by account.
        /// </summary>
        /// <param name="accountID">The account id.</param>
        /// <returns></returns>
        public Administrator GetByAccount(int accountID)
        {
            return GetUniqueResult(Expression.Equal("Account.AccountID", accountID));
        }
    }
}
