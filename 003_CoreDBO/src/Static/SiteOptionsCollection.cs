/*
 * Holds the process-wide SiteOption collection, keyed by the int value of the SiteOptions enum,
 * and turns its entries into on/off flags. Instance can be replaced under syncRoot, and
 * SiteOptionService writes saved options into whatever Instance holds at that moment. Each Is...
 * property asks CheckOption about one or two options.
 */
using System;
using Core.DBO.Entity.SiteOptions;
using norteNia.DAL.Common;

namespace Core.DBO.Static
{
    public class SiteOptionsCollection : StaticEntityCollection<SiteOption>
    {
        private static SiteOptionsCollection instance = new SiteOptionsCollection();

        /// <summary>
        /// Protected and static; it guards only the Instance reference, not the entries.
        /// </summary>
        protected static readonly Object syncRoot = new Object();

        public static SiteOptionsCollection Instance
        {
            get
            {
                lock (syncRoot)
                {
                    return instance;
                }
            }
            set
            {
                lock (syncRoot)
                {
                    instance = value;
                }
            }
        }

        /// <summary>
        /// Check if a given site option is enabled
        /// </summary>
        public bool CheckOption(SiteOptions option)
        {
            // Reads the static Instance rather than this, so calling it on a separately
            // constructed collection still answers from the shared one. A missing key gives false
            // and the indexer is not reached, since && short-circuits. The stored option must also
            // compare equal to SiteOptionValues.Enabled through EqualTo.
            return Instance.ContainsKey((int)option) && Instance[(int)option].EqualTo(SiteOptionValues.Enabled);
        }

        /// <summary>
        /// Each flag reads its option afresh on every access; no result is cached in this class.
        /// </summary>
        public bool IsGoogleProductExportEnabled { get { return this.CheckOption(SiteOptions.GoogleProductExportEnabled); } }
        public bool IsDeliveredProductsEnabled { get { return this.CheckOption(SiteOptions.DeliveredProductsEnabled); } }
        /// <summary>
        /// Needs two options: with ProductAttributesEnabled on but DeliveredProductsEnabled off,
        /// this returns false.
        /// </summary>
        public bool IsProductAttributesEnabled { get { return this.CheckOption(SiteOptions.DeliveredProductsEnabled) && this.CheckOption(SiteOptions.ProductAttributesEnabled); } }
        public bool IsRelatedProductEnabled { get { return this.CheckOption(SiteOptions.RelatedProductEnabled); } }
        public bool IsDownloadableProductsEnabled { get { return this.CheckOption(SiteOptions.DownloadableProductsEnabled); } }
        public bool IsOutOfStockEnabled { get { return this.CheckOption(SiteOptions.OutOfStockEnabled); } }
        public bool IsPayPalPaymentEnabled { get { return this.CheckOption(SiteOptions.PayPalPaymentEnabled); } }
        public bool IsWorldPayPaymentEnabled { get { return this.CheckOption(SiteOptions.WorldPayPaymentEnabled); } }
        public bool IsProtXPaymentEnabled { get { return this.CheckOption(SiteOptions.ProtXPaymentEnabled); } }
        public bool IsGoogleCheckoutPaymentEnabled { get { return this.CheckOption(SiteOptions.GoogleCheckoutPaymentEnabled); } }
        public bool IsPaymentByInvoiceEnabled { get { return this.CheckOption(SiteOptions.PaymentByInvoiceEnabled); } }
        public bool IsAccountPaymentEnabled { get { return this.CheckOption(SiteOptions.AccountPaymentEnabled); } }
        public bool IsChronoPayPaymentEnabled { get { return this.CheckOption(SiteOptions.ChronoPayPaymentEnabled); } }
        public bool IsCustomerProfileEnabled { get { return this.CheckOption(SiteOptions.CustomerProfileEnabled); } }
        public bool IsCustomerExportEnabled { get { return this.CheckOption(SiteOptions.CustomerExportEnabled); } }
        public bool IsBestSellerSectionEnabled { get { return this.CheckOption(SiteOptions.BestSellerSectionEnabled); } }
        public bool IsAddressServiceEnabled { get { return this.CheckOption(SiteOptions.AddressServiceEnabled); } }
        public bool IsCustomerAttributesEnabled { get { return this.CheckOption(SiteOptions.CustomerAttributesEnabled); } }

        public SiteOptionsCollection() 
            : base()
        { }
    }
}
