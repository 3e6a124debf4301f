/*
 * Checks that a value entered on a user object for one of its account's properties is not already
 * held by another account, by counting matches through the Account factory.
 */
using System;
using norteNia.Validation.Validators;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.DAL.Queries.Expressions;

namespace Core.DBO.Entity.Security.Validation
{
    [Serializable]
    public class AccountUniqueChecker : IUniqueChecker
    {
        public bool IsUnique(object objectToValidate, object value, string propertyName)
        {
            bool isUnique = true;
            // Any object that is not an IUser is reported as unique.
            IUser user = objectToValidate as IUser;
            if (user != null)
            {
                string accountProp = GetAccountProperty(propertyName, user.AccountPropertyName + ".");
                if (!String.IsNullOrEmpty(accountProp))
                {
                    // Compares against the trimmed text. When the user's account is already saved,
                    // its own row is excluded, so saving an unchanged value again still passes.
                    ICriterion expression = Expression.Equal(accountProp, value.ToString().Trim());
                    if (user.Account != null)
                    {
                        if (user.Account.AccountID.HasValue)
                            expression = expression.And(Expression.NotEqual("AccountID", user.Account.AccountID));
                    }
                    isUnique = Factory<Account>.Current.GetCount(expression) == 0;
                }
            }
            return isUnique;
        }

        private static string GetAccountProperty(string propertyName, string accountPropertyPrefix)
        {
            // If AccountPropertyName is "Account", then "Account.Login" becomes "Login". Names
            // without the prefix, or names that are not Account properties, give an empty string,
            // and the value then counts as unique.
            if (propertyName.StartsWith(accountPropertyPrefix))
            {
                string accountProperty = propertyName.Remove(0, accountPropertyPrefix.Length);
                EntityInfo accountInfo = EntityInfo<Account>.Current;
                if (accountInfo[accountProperty] != null)
                    return accountProperty;
            }
            return String.Empty;
        }
    }
}
