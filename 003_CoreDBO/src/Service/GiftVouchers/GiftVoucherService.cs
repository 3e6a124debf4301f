/*
 * Looks up gift vouchers through their linked product, using one lazily created instance
 * registered as Factory<GiftVoucher>.Current. Both lookups filter on a path through the voucher's
 * Product: one by the product's Url and one by its ProductID.
 */
using Core.DBO.Entity.GiftVouchers;
using Core.DBO.Entity.Products;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;

namespace Core.DBO.Service.GiftVouchers {
    public class GiftVoucherService : Factory<GiftVoucher>
    {
        private static GiftVoucherService instance;
        private static readonly object syncRoot = new object();

        public static GiftVoucherService Instance {
            get {
                lock (syncRoot) {
                    if (instance == null) {
                        instance = new GiftVoucherService();
                        Factory<GiftVoucher>.Current = instance;
                    }
                    return instance;
                }
            }
        }

        protected GiftVoucherService()
        {
        }

        /// <summary>
        /// Gets the gift voucher by product URL value.
        /// </summary>
        /// <param name="url">The URL value.</param>
        public GiftVoucher GetByUrl(string url) {
            return GetUniqueResult(Expression.Equal("Product.Url", url));
        }

        /// <summary>
        /// Gets the gift voucher by product.
        /// </summary>
        /// <param name="product">The product.</param>
        public GiftVoucher GetGiftVoucher(Product product) {
            // Reads product.ProductID directly, so the product must not be null. Only the id is
            // compared, not the product object.
            return GetUniqueResult(Expression.Equal("Product.ProductID", product.ProductID));
        }

    }
}
