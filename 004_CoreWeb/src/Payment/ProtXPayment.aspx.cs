/*
 * Builds the encrypted crypt value for a ProtX payment form from the order and basket held in
 * BasketStorage.Instance. During init the page redirects home when the order, its customer or its
 * email is missing; otherwise it stamps the order with a lazily created vendor transaction code
 * and saves it. GetCrypt then assembles a name/value string made of required fields, billing and
 * delivery details, and a basket list whose fields are joined by a separate basket delimiter. It
 * trims the trailing pair delimiter, XORs the string with the configured key and Base64-encodes
 * it. All parameter names and delimiters come from Config<PaymentConfig>.Current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using norteNia.BLL.Payment;
using Core.Web.Objects.Payment;
using norteNia.Core.Config.Constants;
using norteNia.Core.Format;
using norteNia.Integration.Payments;
using Core.DBO.Entity.Customers;
using Core.DBO.Static;
using Core.Web.Objects.Shopping;
using Core.Web.Objects.Utility;
using Core.DBO.Entity.Regions;

namespace Core.Web.Payment
{
    /// <summary>
    /// Order, customer profile and delivery address are all read from the shared
    /// BasketStorage.Instance, not held on the page.
    /// </summary>
    public class ProtXPayment : norteNia.BLL.Payment.PaymentPage
    {
        /// <summary>
        /// Cached vendor code; null means it has not been generated yet.
        /// </summary>
        private string vendorTxCode = null;
        protected string VendorTxCode
        {
            get
            {
                // Generated once per page instance, so the code saved on the order in OnInit and
                // the code written into the crypt string are the same value.
                if (vendorTxCode == null)
                {
                    vendorTxCode = ProtXPaymentAssistant.GetVendorTxCode();
                }
                return vendorTxCode;
            }
        }
        /// <summary>
        /// Reads the basket's order on every access; the page keeps no copy.
        /// </summary>
        public override IOrder Order
        {
            get
            {
                return this.Storage.Order;
            }
        }

        private Objects.Shopping.IStorage Storage
        {
            get
            {
                return Objects.Shopping.BasketStorage.Instance;
            }
        }

        private CustomerProfile CurrentProfile
        {
            get
            {
                // May be null; GetUnencryptedCryptString adds the customer-name pair only when it
                // is not.
                return Core.Web.Objects.Shopping.BasketStorage.Instance.Order.CustomerProfile;
            }
        }

        private Address DeliveryAddress
        {
            get
            {
                return Objects.Shopping.BasketStorage.Instance.Order.DeliveryAddress;
            }
        }

        public string ReturnText
        {
            get
            {
                // Gives "return to " followed by the store name from the global settings.
                return string.Format("return to {0}", Core.DBO.Static.GlobalSettingsCollection.Instance.StoreNameValue);
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Response.Redirect with only a URL ends the response, so when the order, its customer
            // or its email is missing, no transaction code is assigned or saved.
            if (this.Order == null
                || this.Order.Customer == null
                || string.IsNullOrEmpty(this.Order.Email))
            {
                this.Response.Redirect(Core.Web.Objects.Utility.UrlBuilder.Home);
            }

            // Stores on the order the same vendor code that the crypt string sends, and saves the
            // order so the stored record carries it.
            this.Order.TransactionID = this.VendorTxCode;
            this.Order.Save();
        }

        protected string GetCrypt()
        {
            string unencryptedCryptString = GetUnencryptedCryptString();
            // The plain string is XORed with the configured key and the result is Base64-encoded,
            // so decoding must undo Base64 first and then the XOR.
            string encryptedCryptString = ProtXPaymentAssistant.EncodeDecodeWithSimpleXor(unencryptedCryptString, GlobalSettingsCollection.Instance.ProtXEncryptionKeyValue);
            encryptedCryptString = ProtXPaymentAssistant.Base64Encode(encryptedCryptString);
            return encryptedCryptString;
        }

        private string GetUnencryptedCryptString()
        {
            // Every append helper writes its value followed by a delimiter, so the string always
            // ends with a pair delimiter that is trimmed at the end.
            StringBuilder stringBuilder = new StringBuilder();

            //Required parameters
            AppendNameValuePair(
                Config<PaymentConfig>.Current.ProtXCryptVendorTxCodeParamName,
                this.VendorTxCode,
                stringBuilder);

            // The basket grand total is converted to the page currency and then formatted by the
            // page's money formatter; it is appended without character filtering.
            string formattedAmount = ((IMoneyFormatter)this.FormatProvider).FormatMoney(this.Currency.Convert(Storage.GrandTotal));
            AppendNameValuePair(
                Config<PaymentConfig>.Current.ProtXCryptAmountParamName,
                formattedAmount,
                stringBuilder);
            AppendNameValuePair(
                Config<PaymentConfig>.Current.ProtXCryptCurrencyParamName,
                this.Order.Currency.CurrencyCode,
                stringBuilder);
            // The four-argument overload passes the value through RemoveUnwantedCharacters with
            // the given StringType; the three-argument one appends the value unchanged.
            AppendNameValuePair(
                Config<PaymentConfig>.Current.ProtXCryptDescriptionParamName,
                Config<PaymentConfig>.Current.ProtXCryptDescription,
                stringBuilder,
                StringType.Other);
            AppendNameValuePair(
                Config<PaymentConfig>.Current.ProtXCryptSuccessUrlParamName,
                UrlBuilder.GetSuccessPaymentResultUrl(PaymentTypes.ProtX),
                stringBuilder);
            AppendNameValuePair(
                Config<PaymentConfig>.Current.ProtXCryptFailureUrlParamName,
                UrlBuilder.GetCancelPaymentResultUrl(PaymentTypes.ProtX),
                stringBuilder);
            // The customer name is sent only when a profile exists.
            if (this.CurrentProfile != null)
            {
                AppendNameValuePair(
                    Config<PaymentConfig>.Current.ProtXCryptCustomerNameParamName,
                    this.CurrentProfile.Name,
                    stringBuilder,
                    StringType.Other);
            }
            // The basket description comes last and, like every other pair, ends with a pair
            // delimiter.
            AppendBillingAddress(stringBuilder);
            AppendDeliveryAddress(stringBuilder);
            AppendBasketDescription(stringBuilder);


            // Drops the final pair delimiter; for a one-character delimiter, the last character of
            // the builder is removed. Any pair appended last must still end with the pair
            // delimiter, or this removal cuts off data.
            int length = Config<PaymentConfig>.Current.ProtXCryptNameValuePairDelimiter.Length;
            stringBuilder.Remove(stringBuilder.Length - length, length);

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Billing names and address fields come from the customer profile, while the country is
        /// always the configured default billing country, appended unfiltered.
        /// </summary>
        private void AppendBillingAddress(StringBuilder stringBuilder)
        {
            AppendNameValuePair(
                Config<PaymentConfig>.Current.ProtXCryptBillingSurnameParamName,
                this.CurrentProfile.LastName,
                stringBuilder,
                StringType.Other);
            AppendNameValuePair(
                Config<PaymentConfig>.Current.ProtXCryptBillingFirstnameParamName,
                this.CurrentProfile.FirstName,
                stringBuilder,
                StringType.Other);
            AppendNameValuePair(
                Config<PaymentConfig>.Current.ProtXCryptBillingAddress1ParamName,
                this.CurrentProfile.Address,
                stringBuilder,
                StringType.Other);
            AppendNameValuePair(
                Config<PaymentConfig>.Current.ProtXCryptBillingCityParamName,
                this.CurrentProfile.TownName,
                stringBuilder,
                StringType.Other);
            AppendNameValuePair(
                Config<PaymentConfig>.Current.ProtXCryptBillingPostCodeParamName,
                this.CurrentProfile.Postcode,
                stringBuilder,
                StringType.Other);
            AppendNameValuePair(
                Config<PaymentConfig>.Current.ProtXCryptBillingCountryParamName,
                Config<PaymentConfig>.Current.ProtXDefaultBillingCountry,
                stringBuilder);
        }
        
        /// <summary>
        /// The delivery names also come from the customer profile, not from the delivery address.
        /// </summary>
        private void AppendDeliveryAddress(StringBuilder stringBuilder)
        {
            AppendNameValuePair(
                Config<PaymentConfig>.Current.ProtXCryptDeliverySurnameParamName,
                this.CurrentProfile.LastName,
                stringBuilder,
                StringType.Other);
            AppendNameValuePair(
                Config<PaymentConfig>.Current.ProtXCryptDeliveryFirstnameParamName,
                this.CurrentProfile.FirstName,
                stringBuilder,
                StringType.Other);
            // Checked only after the two name pairs are appended; the exception leaves GetCrypt,
            // so the partly built string is discarded.
            if (DeliveryAddress == null)
            {
                throw new InvalidOperationException("No delivery address for ProtX payment specified");
            }
            AppendNameValuePair(
                Config<PaymentConfig>.Current.ProtXCryptDeliveryAddress1ParamName,
                DeliveryAddress.AddressLine1,
                stringBuilder,
                StringType.Other);
            AppendNameValuePair(
                Config<PaymentConfig>.Current.ProtXCryptDeliveryCityParamName,
                DeliveryAddress.TownName,
                stringBuilder,
                StringType.Other);
            AppendNameValuePair(
                Config<PaymentConfig>.Current.ProtXCryptDeliveryPostCodeParamName,
                DeliveryAddress.Postcode,
                stringBuilder,
                StringType.Other);
            // The country is always the configured default delivery country, appended unfiltered.
            AppendNameValuePair(
                Config<PaymentConfig>.Current.ProtXCryptDeliveryCountryParamName,
                Config<PaymentConfig>.Current.ProtXDefaultDeliveryCountry,
                stringBuilder);
        }

        /// <summary>
        /// Writes the basket parameter name, then a line count, then six fields per order item and
        /// six for delivery, all separated by the basket delimiter.
        /// </summary>
        private void AppendBasketDescription(StringBuilder stringBuilder)
        {
            AppendParameterName(Config<PaymentConfig>.Current.ProtXCryptBasketParamName, stringBuilder);
            // The count is the number of items plus one for the delivery line; for two items the
            // count written is 3.
            AppendBasketDataDelimiter((BasketStorage.Instance.OrderItems.Count + 1).ToString(), stringBuilder);   //Include delivery as an item

            foreach (IOrderItem currentOrderItem in BasketStorage.Instance.OrderItems)
            {
                AppendPaymentOrderItem(currentOrderItem, stringBuilder);
            }
            AppendDelivery(stringBuilder);

            //Remove the excess basket data delimiter before appending a delimiter
            stringBuilder.Remove(
                stringBuilder.Length - Config<PaymentConfig>.Current.ProtXCryptBasketDelimiter.Length,
                Config<PaymentConfig>.Current.ProtXCryptBasketDelimiter.Length);
            // Closes the basket value with a pair delimiter so that it is trimmed the same way as
            // the other pairs.
            AppendNameValuePairDelimiter(stringBuilder);
        }

        /// <summary>
        /// Each item writes six fields: the filtered title, the quantity and the converted,
        /// formatted unit price, then three empty fields, matching the six fields written by
        /// AppendDelivery.
        /// </summary>
        private void AppendPaymentOrderItem(IOrderItem item, StringBuilder stringBuilder)
        {
            string title = ProtXPaymentAssistant.RemoveUnwantedCharacters(item.Title, StringType.BasketText);
            AppendBasketDataDelimiter(title, stringBuilder);
            string quantity = ProtXPaymentAssistant.RemoveUnwantedCharacters(item.Quantity.ToString(), StringType.BasketText);
            AppendBasketDataDelimiter(quantity, stringBuilder);

            Decimal convertedValue = this.Currency.Convert(item.Price);
            string formattedValue = ProtXPaymentAssistant.RemoveUnwantedCharacters(((IMoneyFormatter)this.FormatProvider).FormatMoney(convertedValue), StringType.BasketText);
            AppendBasketDataDelimiter(formattedValue, stringBuilder);

            // The empty fields still each get a delimiter, so the item keeps all six positions.
            string empty = string.Empty;
            AppendBasketDataDelimiter(empty, stringBuilder);
            string unitTax = string.Empty;
            AppendBasketDataDelimiter(unitTax, stringBuilder);
            string cost = string.Empty;
            AppendBasketDataDelimiter(cost, stringBuilder);
        }

        private void AppendDelivery(StringBuilder stringBuilder)
        {
            // The delivery line is a label, four placeholder fields and the delivery charge as the
            // sixth field.
            AppendBasketDataDelimiter("Delivery", stringBuilder);
            AppendBasketDataDelimiter("---", stringBuilder);
            AppendBasketDataDelimiter("---", stringBuilder);
            AppendBasketDataDelimiter("---", stringBuilder);
            AppendBasketDataDelimiter("---", stringBuilder);
            // The delivery charge is converted, formatted and filtered the same way as item
            // prices.
            Decimal convertedValue = this.Currency.Convert(BasketStorage.Instance.DeliveryChargePrice);
            string formattedDeliveryCharge = ProtXPaymentAssistant.RemoveUnwantedCharacters(((IMoneyFormatter)this.FormatProvider).FormatMoney(convertedValue), StringType.BasketText);
            AppendBasketDataDelimiter(formattedDeliveryCharge, stringBuilder);
        }

        private static void AppendNameValuePair(string name, string value, StringBuilder stringBuilder)
        {
            AppendParameterName(name, stringBuilder);
            stringBuilder.Append(value);
            AppendNameValuePairDelimiter(stringBuilder);
        }

        private static void AppendNameValuePair(string name, string value, StringBuilder stringBuilder, StringType stringType)
        {
            AppendParameterName(name, stringBuilder);
            stringBuilder.Append(ProtXPaymentAssistant.RemoveUnwantedCharacters(value, stringType));
            AppendNameValuePairDelimiter(stringBuilder);
        }

        /// <summary>
        /// Every basket field, the last one included, is followed by the basket delimiter, which is
        /// why AppendBasketDescription removes the final one.
        /// </summary>
        private static void AppendBasketDataDelimiter(string basketData, StringBuilder stringBuilder)
        {
            AppendDataWithDelimiter(basketData,
                Config<PaymentConfig>.Current.ProtXCryptBasketDelimiter,
                stringBuilder);
        }

        /// <summary>
        /// Writes the name followed by the name/value delimiter; the caller appends the value.
        /// </summary>
        private static void AppendParameterName(string parameterName, StringBuilder stringBuilder)
        {
            AppendDataWithDelimiter(parameterName,
                Config<PaymentConfig>.Current.ProtXCryptNameValueDelimiter,
                stringBuilder);
        }

        private static void AppendNameValuePairDelimiter(StringBuilder stringBuilder)
        {
            stringBuilder.Append(Config<PaymentConfig>.Current.ProtXCryptNameValuePairDelimiter);
        }

        /// <summary>
        /// Shared by all the helpers: the data comes first and the delimiter always after it.
        /// </summary>
        private static void AppendDataWithDelimiter(string data, string delimiter, StringBuilder stringBuilder)
        {
            stringBuilder.Append(data);
            stringBuilder.Append(delimiter);
        }
    }
}
