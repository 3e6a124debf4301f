using System;
using norteNia.Core.EventArguments;
using norteNia.DAL.BusinessObjects;
using Core.DBO.Entity.Security;
using norteNia.DAL.Queries.Expressions;
using norteNia.Core.Utilities;
using norteNia.BLL.Security;
namespace Core.DBO.Service.Security
{
    /// <summary>
    /// Data access for user accounts: lookup by login and credentials, password validation, and
    /// uniqueness checks. The static members always work through Factory&lt;Account&gt;.Current, so
    /// Instance must have been touched first to register this class.
    /// </summary>
    public class AccountService : Factory<Account>, IAccountService
    {
        /// <summary>
        /// Synchronization root.
        /// </summary>
        private static readonly object syncRoot = new object();
        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static AccountService instance;
        /// <summary>
        /// Singleton instance.
        /// </summary>
        public static AccountService Instance
        {
            get
            {
                // The lock makes creation and registration happen exactly once.
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new AccountService();
                        Factory<Account>.Current = instance;
                    }
                    return instance;
                }
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="AccountService"/> class.
        /// </summary>
        private AccountService()
        {
            // The saving event fires before the write, so CreationDate reaches the database with
            // the insert.
            base.EntitySaving += new EventHandler<CommandEventArgs<Account>>(OnSaving);
        }
        /// <summary>
        /// Called when the entity saving.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="norteNia.Core.EventArguments.CommandEventArgs&lt;Account&gt;"/> instance containing the event data.</param>
        private void OnSaving(object sender, CommandEventArgs<Account> e)
        {
            Account account = e.Item;
            if (account.IsNew)
            {
                // Only new accounts are stamped, so an update never moves the creation date.
                account.CreationDate = norteNia.Core.Utilities.DateTimeUtility.Now;
            }
        }
        /// <summary>
        /// Gets the account by login.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <returns></returns>
        public static Account GetAccountByLogin(string login)
        {
            // GetUniqueResult assumes logins are unique; IsSuchLoginUnique is the check callers
            // can use before saving.
            return Factory<Account>.Current.GetUniqueResult(Expression.Equal("Login", login));
        }
        /// <summary>
        /// Gets the account by login.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <param name="criterion">The criterion.</param>
        /// <returns></returns>
        public static Account GetAccountByLogin(string login, ICriterion criterion)
        {
            // The extra criterion is ANDed with the login, so a login that exists but fails the
            // criterion returns null, the same result as an unknown login.
            return Factory<Account>.Current.GetUniqueResult(Expression.And(Expression.Equal("Login", login), criterion));
        }
        /// <summary>
        /// Gets the account by login.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <param name="authorityLevelID">The authority level ID.</param>
        /// <returns></returns>
        public static Account GetAccountByLogin(string login, int authorityLevelID)
        {
            return GetAccountByLogin(login, Expression.Equal("AccountType.AuthorityLevel.AuthorityLevelID", authorityLevelID));
        }
        /// <summary>
        /// Gets a user by specified hash and login.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <param name="hash">The hash.</param>
        /// <returns>
        /// user
        /// </returns>
        public static Account GetAccountByCredentials(string login, string hash)
        {
            // The hash must match the stored Hash column exactly; no salting or hashing happens
            // here.
            return GetAccountByLogin(login, Expression.Equal("Hash", hash));
        }
        /// <summary>
        /// Gets the account by credentials.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <param name="hash">The hash.</param>
        /// <param name="criterion">The criterion.</param>
        /// <returns></returns>
        public static Account GetAccountByCredentials(string login, string hash, ICriterion criterion)
        {
            return GetAccountByLogin(login, Expression.And(Expression.Equal("Hash", hash), criterion));
        }
        /// <summary>
        /// Gets the account by credentials.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <param name="hash">The hash.</param>
        /// <param name="authorityLevelID">The authority level ID.</param>
        /// <returns></returns>
        public static Account GetAccountByCredentials(string login, string hash, int authorityLevelID)
        {
            return GetAccountByCredentials(login, hash, Expression.Equal("AccountType.AuthorityLevel.AuthorityLevelID", authorityLevelID));
        }
        /// <summary>
        /// Validates the account.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="inputPassword">The input password.</param>
        /// <returns></returns>
        public static AccountValidateResult ValidateAccount(Account account, string inputPassword)
        {
            // The checks run in order: missing login, then wrong password, then lock. A locked
            // account is reported as blocked only when the password is correct.
            if (account == null)
            {
                return AccountValidateResult.IncorrectLogin;
            }
            // Verification goes through Password with the stored hash and salt, so inputPassword
            // is the plain text the user entered.
            if (!new Password(account.Hash, account.Salt).VerifyPassword(inputPassword))
            {
                return AccountValidateResult.IncorrectPassword;
            }
            if (account.IsLocked)
            {
                return AccountValidateResult.AccountLocked;
            }
            return AccountValidateResult.Success;
        }
        /// <summary>
        /// Validates the account.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <param name="inputPassword">The input password.</param>
        /// <returns></returns>
        public static AccountValidateResult ValidateAccount(string login, string inputPassword)
        {
            return ValidateAccount(GetAccountByLogin(login), inputPassword);
        }
        /// <summary>
        /// Validates the account.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <param name="inputPassword">The input password.</param>
        /// <param name="criterion">The criterion.</param>
        /// <returns></returns>
        public static AccountValidateResult ValidateAccount(string login, string inputPassword, ICriterion criterion)
        {
            return ValidateAccount(GetAccountByLogin(login, criterion), inputPassword);
        }
        /// <summary>
        /// Validates the account.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <param name="inputPassword">The input password.</param>
        /// <param name="authorityLevelID">The authority level ID.</param>
        /// <returns></returns>
        public static AccountValidateResult ValidateAccount(string login, string inputPassword, int authorityLevelID)
        {
            // This null check repeats what the account overload already does, so the result would
            // be WrongLogin either way.
            Account account = GetAccountByLogin(login, authorityLevelID);
            if (account == null)
            {
                return AccountValidateResult.IncorrectLogin;
            }
            return ValidateAccount(account, inputPassword);
        }
        /// <summary>
        /// Determines whether specified login is unique.
        /// </summary>
        /// <param name="login">The login.</param>
        /// <returns></returns>
        public static bool IsSuchLoginUnique(string login)
        {
            // These counts compare exactly, so any case or whitespace handling depends on the
            // database collation.
            return Factory<Account>.Current.GetCount(
                Expression.Equal("Login", login)) == 0;
        }
        /// <summary>
        /// Determines whether specified email is unique.
        /// </summary>
        /// <param name="email">The email.</param>
        /// <returns></returns>
        public static bool IsSuchEmailUnique(string email)
        {
            return Factory<Account>.Current.GetCount(
                Expression.Equal("Email", email)) == 0;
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
            // A non-Account ISystemUser becomes null here and is passed to Save as null.
            this.Save(account as Account);
        }
        #endregion
    }
}
