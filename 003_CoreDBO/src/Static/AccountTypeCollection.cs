/*
 * Shared collection of AccountType entries. An instance is created when the class is first used. A
 * lock guards both reading and replacing it.
 */
using Core.DBO.Entity.Currencies;
using Core.DBO.Entity.Security;
using norteNia.DAL.Common;

namespace Core.DBO.Static
{
    public class AccountTypeCollection : StaticEntityCollection<AccountType>
    {
        protected static readonly object syncRoot = new object();
        private static AccountTypeCollection instance = new AccountTypeCollection();

        #region Static Properties

        public static AccountTypeCollection Instance
        {
            get
            {
                lock (syncRoot)
                {
                    return instance;
                }
            }
            // Lets callers swap in another collection. Readers after the swap get the new
            // instance.
            set
            {
                lock (syncRoot)
                {
                    instance = value;
                }
            }
        }

        #endregion Static Properties
    }
}
