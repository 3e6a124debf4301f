/*
 * Serves customer records through one shared, lazily created instance that also becomes the
 * current Customer factory, and acts as the account service for customer-level logins. Account
 * lookups and password checks go to AccountService with the Customer authority level, and the
 * interface members forward to those static calls. While an existing customer is being saved with
 * subscription explicitly off, that customer's email recipient rows are deleted. Other members
 * build customer and profile criteria and find customers by profile or account.
 */
using System;
using System.Net.Mail;
using System.Web.Security;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Security;
using Core.DBO.Service.Security;
using norteNia.BLL.Security;
using norteNia.BLL.Security.Static;
using norteNia.Core;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Categories;
using norteNia.Validation;
using Core.DBO.Entity.Emails;
using Core.DBO.Service.Emails;
using norteNia.Core.EventArguments;

namespace Core.DBO.Service.Customers
{
    public class CustomerService : Factory<Customer>, IAccountService
    {      
        /// <summary>
        /// Single instance.
        /// </summary>
        private static volatile CustomerService instance;
        /// <summary>
        /// Synchronization root.
        /// </summary>
        private static readonly object syncRoot = new object();


        /// <summary>
        /// Account service instance.
        /// </summary>
        public static CustomerService Instance
        {
            get
            {
                // The null check sits inside the lock, so only one instance is ever built and
                // registered, but every read of Instance takes the lock.
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new CustomerService();
                        // Registering here makes generic code that resolves
                        // Factory<Customer>.Current use this service and its saving handler; it
                        // happens only on first access.
                        Current = instance;
                    }
                    return instance;
                }
            }
        }

        private CustomerService()   {
            // Bound once, because the constructor runs only for the single instance.
            EntitySaving += new EventHandler<CommandEventArgs<Customer>>(OnSaving);
        }

        private static void OnSaving(object sender, norteNia.Core.EventArguments.CommandEventArgs<Customer> e) {
            Customer customer = e.Item;
            // New customers are skipped, and a null IsSubscriber leaves recipients alone; only an
            // explicit false on an existing customer triggers the delete.
            if (!customer.IsNew && (customer.IsSubscriber != null) && (!customer.IsSubscriber.Value)) {
                // Removes every recipient row for the customer's profile, so CustomerProfile must
                // be set when this branch runs.
                Factory<EmailReceipient>.Current.Delete(Expression.Equal("CustomerProfile.CustomerProfileID", customer.CustomerProfile.CustomerProfileID));
            }
        }

        public static ISystemUser GetAccountByLogin(string login)     {
            // Passing the Customer authority level limits the match to customer accounts.
            return AccountService.GetAccountByLogin(login, (int)AuthorityLevels.Customer);
        }
       
        public static ISystemUser GetAccountByCredentials(string login, string hash)     {
            return AccountService.GetAccountByCredentials(login, hash, (int)AuthorityLevels.Customer);
        }

        public static AccountValidateResult ValidateAccount(string login, string inputPassword)     {
            return AccountService.ValidateAccount(login, inputPassword, (int)AuthorityLevels.Customer);
        }

        /// <summary>
        /// Gets whether the current account is a customer account.
        /// </summary>
        /// <param name="unlockedOnly">True if a locked account does not count, otherwise - false.</param>
        /// <returns>True if a customer is logged in.</returns>
        public bool IsCustomerLoggedIn(bool unlockedOnly) {
            // With unlockedOnly false, a locked current user still counts; the role check then
            // decides by account type.
            if (SecurityController.CurrentUser != null
                && (!unlockedOnly || !SecurityController.CurrentUser.IsLocked
                )) {
                return RoleService.Instance.IsCustomerRole(SecurityController.CurrentUser.AccountTypeID);
            }
            return false;
        }

        /// <summary>
        /// Gets criteria of customer profiles corresponding to existing customers
        /// </summary>
        /// <returns>Criterion.</returns>
        public ICriterion GetProfilesForExistingCustomers() {
            // The subquery refers to the outer [CustomerProfiles] table, so this criterion only
            // works in queries over customer profiles.
            return Expression.NativeSql(@"exists(select [Customers].[CustomerID] as CustomerID from [Customers] where 
                    ([Customers].[CustomerProfileID] = [CustomerProfiles].[CustomerProfileID]))");
        }

        /// <summary>
        /// Gets customer by customer profile.
        /// </summary>
        /// <returns>Customer.</returns>
        public Customer GetCustomerByProfile(CustomerProfile profile) {
            // profile must not be null, since its ID is read before the query.
            return GetUniqueResult(Expression.Equal("CustomerProfile.CustomerProfileID", profile.CustomerProfileID));
        }

        /// <summary>
        /// Gets customer by account.
        /// </summary>
        /// <param name="currentUser">Account of the customer.</param>
        /// <returns>Customer or null.</returns>
        public Customer GetCustomerByAccount(ISystemUser currentUser) {
            // A missing user or an account without an ID gives null without querying.
            if ((currentUser == null) || currentUser.AccountID == null) return null;
            return GetUniqueResult(Expression.Equal("Account.AccountID", currentUser.AccountID));
        }

        #region IAccountService Members

        /// <summary>
        /// Interface callers reach the same static methods, so they also get the customer-level
        /// restriction.
        /// </summary>
        ISystemUser IAccountService.GetAccountByLogin(string login) {
            return GetAccountByLogin(login);
        }

        ISystemUser IAccountService.GetAccountByCredentials(string login, string userData) {
            return GetAccountByCredentials(login, userData);
        }

        AccountValidateResult IAccountService.ValidateAccount(string login, string inputPassword) {
            return ValidateAccount(login, inputPassword);
        }

        /// <summary>
        /// Saves account.
        /// </summary>
        /// <param name="account">Account to save.</param>
        public void Save(ISystemUser account) {
            // Accounts of any other type are not saved and no error is raised.
            if (account is Account) {
                ((Account)account).Save();
            }
        }

        #endregion

        /// <summary>
        /// Gets search columns for customers search.
        /// </summary>
        public override string[] SearchColumns {
            get {
                // Customer searches match on the linked profile's first and last names.
                return new string[] { "CustomerProfile.FirstName", "CustomerProfile.LastName" };
            }
        }
    }
}
