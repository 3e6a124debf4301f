/*
 * Finds issued gift voucher instances by their code, through one instance that the Instance getter
 * creates on first access and registers as Factory<GiftVoucherInstance>.Current.
 */
using Core.DBO.Entity.GiftVouchers;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

namespace Core.DBO.Service.GiftVouchers
{
    public class GiftVoucherInstanceService : Factory<GiftVoucherInstance>
    {
        private static GiftVoucherInstanceService instance;
        private static readonly object syncRoot = new object();

        public static GiftVoucherInstanceService Instance {
            get {
                lock (syncRoot) {
                    if (instance == null) {
                        instance = new GiftVoucherInstanceService();
                        Factory<GiftVoucherInstance>.Current = instance;
                    }
                    return instance;
                }
            }
        }

        protected GiftVoucherInstanceService() {
        }

        /// <summary>
        /// Gets the by code.
        /// </summary>
        /// <param name="code">The code.</param>
        public GiftVoucherInstance GetByCode(string code) {
            // Requires a Balance above zero as well as a matching code, so an instance whose
            // balance has reached zero is not matched even when its code is correct.
            var condition = Expression.And(
                Expression.Equal("Code", code),
                Expression.GreatThen("Balance", 0)
                );
            return GetUniqueResult(condition);
        }

    }
}
