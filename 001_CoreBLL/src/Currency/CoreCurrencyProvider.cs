/*
 * Supplies the store's default currency from configuration and the signed-in customer's currency
 * from their profile. Each is cached in the instance after the first successful lookup.
 */
namespace Core.BLL.Currency {
    using Core.DBO.Service.Currencies;
    using Core.DBO.Service.Customers;

    using norteNia.BLL.Security;
    using norteNia.Core.Config;
    using norteNia.Core.Currency;

    public class CoreCurrencyProvider : ICurrencyProvider {
        private ICurrencyInfo systemCurrency;
        private ICurrencyInfo userCurrency;

        /// <summary>
        /// Throws ConfigurationException when the configured code is empty or has no matching
        /// currency, so a missing default surfaces at first use rather than as a null.
        /// </summary>
        public ICurrencyInfo GetSystemCurrency() {
            if (systemCurrency == null) {
                var defaultCurrencyCode = ConfigurationContainer.Current.Locale.DefaultCurrencyCode;

                if (string.IsNullOrEmpty(defaultCurrencyCode)) {
                    throw
                        new ConfigurationException(
                        "Please specify the default currency code in the nortenia.config.");
                }

                systemCurrency = CurrencyService.Instance.GetCurrency(defaultCurrencyCode);

                if (systemCurrency == null) {
                    var exceptionMessage = string.Format(
                        "'Currencies' database table doesn't contain the default currency code {0}, specified in the nortenia.Config", defaultCurrencyCode);

                    throw new ConfigurationException(exceptionMessage);
                }
            }
            return systemCurrency;
        }

        /// <summary>
        /// Returns null when no customer matches the current account. Only a found currency is
        /// cached, so that case is looked up again on every call. Once a currency is set, it stays
        /// for this instance's lifetime.
        /// </summary>
        public ICurrencyInfo GetCurrentUserCurrency() {
            if (userCurrency == null) {
                var currentCustomer = CustomerService.Instance.GetCustomerByAccount(SecurityController.CurrentUser);

                if (currentCustomer != null) {
                    userCurrency = currentCustomer.CustomerProfile.Currency;
                }
            }

            return userCurrency;
        }
    }
}
