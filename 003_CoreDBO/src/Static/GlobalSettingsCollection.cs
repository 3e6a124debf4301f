/*
 * Serves typed site-wide settings, fetching each from the data layer on first request and caching
 * it by GlobalSettings member. GetSetting is the one path to a Setting<T>: it checks the cache,
 * otherwise calls Factory<Setting<T>>.Current.GetByID with the enum's int value, and builds a
 * titled placeholder when nothing is found. Typed properties wrap GetSetting for one member each,
 * and the ...Value properties turn the result into a usable value with a fallback: a default
 * constant, the mail section of ConfigurationContainer, String.Empty, zero or null. UpdateCache
 * lets callers replace a cached entry.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Entity.SiteOptions;
using norteNia.Core.Config;
using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Static
{
    public class GlobalSettingsCollection
    {
        /// <summary>
        /// Made by the static initializer; an instance assigned through Instance starts with its
        /// own empty cache, because cache is a per-instance field.
        /// </summary>
        private static GlobalSettingsCollection instance = new GlobalSettingsCollection();

        /// <summary>
        /// Guards only the Instance reference; the settings cache has its own lock.
        /// </summary>
        protected static readonly Object syncRoot = new Object();

        public static GlobalSettingsCollection Instance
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
        /// Locked on the dictionary itself. Each entry is filled on first read and kept until
        /// UpdateCache replaces it, so database changes made elsewhere stay unseen.
        /// </summary>
        private readonly Dictionary<GlobalSettings, ISetting> cache = new Dictionary<GlobalSettings, ISetting>();

        public const string CopyrightCurrentYearParam = "{year}";
        public const string DefaultCopyrightTemplate = "Copyright {year} beldevo.com. All rights reserved.";
        /// <summary>
        /// Returned by StoreNameValue only when GetSetting yields null.
        /// </summary>
        public const string DefaultStoreName = "Store name";
        /// <summary>
        /// Returned by CompanyNameValue when the setting is null or its value is empty.
        /// </summary>
        public const string DefaultCompanyName = "Beldevo";

        /// <summary>
        /// The cache is keyed by enum member alone, not by T, so once a member is cached as
        /// Setting&lt;string&gt;, a call with another T gets null from the as-cast rather than an
        /// exception. Example: GetSetting&lt;string&gt;(X) followed by GetSetting&lt;int&gt;(X)
        /// returns null for the second call. This is the case the null checks in the ...Value
        /// properties handle.
        /// </summary>
        public Setting<T> GetSetting<T>(GlobalSettings settingReference)
        {
            // The lookup, the data-layer fetch and the store all happen inside one lock, so two
            // first reads of the same member fetch once, and readers of any member wait while a
            // fetch runs.
            lock (cache)
            {
                if (cache.ContainsKey(settingReference))
                {
                    return cache[settingReference] as Setting<T>;
                }
                else
                {
                    // The enum's numeric value is the record ID; this relies on
                    // Factory<Setting<T>>.Current having been set for this T before the first
                    // cache miss.
                    Setting<T> setting = Factory<Setting<T>>.Current.GetByID((int)settingReference);

                    // A missing record is not an error: a placeholder with the same ID and a title
                    // made from the enum member's name is built and cached, so later reads return
                    // it without another fetch; nothing in this method saves it.
                    if (setting == null)
                    {
                        setting = new Setting<T>();
                        setting.SettingID = (int)settingReference;
                        string name = Enum.GetName(typeof(GlobalSettings), settingReference);
                        setting.Title = TextUtility.InsertSpaceBeforeCapitalLetters(name);
                    }

                    cache[settingReference] = setting;

                    return setting;
                }
            }
        }

        /// <summary>
        /// Returns String.Empty for a null setting, a null value or an empty value, and otherwise
        /// the stored text, so it never returns null.
        /// </summary>
        public string GetStringValue(GlobalSettings settingReference)
        {
            string value = String.Empty;
            Setting<string> setting = GetSetting<string>(settingReference);
            if (setting != null && !String.IsNullOrEmpty(setting.Value))
            {
                value = setting.Value;
            }

            return value;
        }

        /// <summary>
        /// Overwrites or adds the entry for this member under the same lock as GetSetting. The
        /// value is stored as given: a null, or a setting of another generic type, makes later
        /// GetSetting&lt;T&gt; calls for this member return null, and the ...Value properties then
        /// fall back or, where they do not check for null, throw.
        /// </summary>
        public void UpdateCache(GlobalSettings settingReference, ISetting setting)
        {
            lock (cache)
            {
                cache[settingReference] = setting;
            }
        }

        public Setting<string> Domain
        {
            get { return GetSetting<string>(GlobalSettings.Domain); }
        }

        public Setting<string> CompanyName
        {
            get { return GetSetting<string>(GlobalSettings.CompanyName); }
        }

        /// <summary>
        /// Reads CompanyName up to three times, and every read after the first is a cache hit.
        /// Falls back on both a null setting and an empty value.
        /// </summary>
        public string CompanyNameValue
        {
            get
            {
                string companyName;
                if (CompanyName != null && !String.IsNullOrEmpty(CompanyName.Value))
                {
                    companyName = CompanyName.Value;
                }
                else
                {
                    companyName = DefaultCompanyName;
                }
                return companyName;
            }
        }

        public Setting<string> StoreName
        {
            get { return GetSetting<string>(GlobalSettings.StoreName); }
        }

        /// <summary>
        /// Unlike CompanyNameValue, only a null setting triggers the default; a setting whose value
        /// is null or empty is returned as is, so this can return null or an empty string.
        /// </summary>
        public string StoreNameValue
        {
            get
            {
                if (StoreName != null)
                {
                    return StoreName.Value;
                }
                else
                {
                    return DefaultStoreName;
                }
            }
        }

        public Setting<string> Logo
        {
            get { return GetSetting<string>(GlobalSettings.Logo); }
        }

        public Setting<string> Copyright
        {
            get { return GetSetting<string>(GlobalSettings.Copyright); }
        }

        /// <summary>
        /// Example: a stored value of 'Shop {year}' becomes 'Shop ' followed by the current year
        /// from DateTimeUtility.Now. String.Replace changes every occurrence of the token, and a
        /// template without it is returned unchanged. An empty stored value falls back to
        /// DefaultCopyrightTemplate.
        /// </summary>
        public string CopyrightValue
        {
            get
            {
                string template = DefaultCopyrightTemplate;
                if (Copyright != null && !String.IsNullOrEmpty(Copyright.Value))
                {
                    template = Copyright.Value;
                }

                return template.Replace(CopyrightCurrentYearParam, DateTimeUtility.Now.Year.ToString());
            }
        }

        public Setting<bool> EnableSSL
        {
            get { return GetSetting<bool>(GlobalSettings.EnableSSL); }
        }

        public Setting<string> AdminEmail
        {
            get { return GetSetting<string>(GlobalSettings.AdminEmail); }
        }

        public Setting<string> SupportEmail
        {
            get { return GetSetting<string>(GlobalSettings.SupportEmail); }
        }

        public Setting<string> ContactEmail
        {
            get { return GetSetting<string>(GlobalSettings.ContactEmail); }
        }

        /// <summary>
        /// Dereferences AdminEmail without a null check, so it expects GetSetting to return a
        /// Setting&lt;string&gt;. A null or empty value falls back to the mail settings of
        /// ConfigurationContainer.Current.
        /// </summary>
        public string AdminEmailValue
        {
            get
            {
                string adminEmail = AdminEmail.Value;
                if (!String.IsNullOrEmpty(adminEmail))
                {
                    return adminEmail;
                } else {
                    return ConfigurationContainer.Current.Mail.AdminEmail;
                }
            }
        }

        /// <summary>
        /// Same pattern as AdminEmailValue, falling back to the SupportEmail entry of the mail
        /// configuration.
        /// </summary>
        public string SupportEmailValue
        {
            get
            {
                string supportEmail = SupportEmail.Value;
                if (!String.IsNullOrEmpty(supportEmail))
                {
                    return supportEmail;
                } else {
                    return ConfigurationContainer.Current.Mail.SupportEmail;
                }
            }
        }

        /// <summary>
        /// Same pattern again with ContactEmail; the stored setting wins whenever it is non-empty.
        /// </summary>
        public string ContactEmailValue
        {
            get
            {
                string contactEmail = ContactEmail.Value;
                if (!String.IsNullOrEmpty(contactEmail))
                {
                    return contactEmail;
                } else {
                    return ConfigurationContainer.Current.Mail.ContactEmail;
                }
            }
        }

        public Setting<string> PhoneNumber
        {
            get { return GetSetting<string>(GlobalSettings.PhoneNumber); }
        }

        /// <summary>
        /// Backed by GlobalSettings.DefaultItemsPerPage; the property name differs from the enum
        /// member.
        /// </summary>
        public Setting<int> ItemsPerPage
        {
            get { return GetSetting<int>(GlobalSettings.DefaultItemsPerPage); }
        }

        /// <summary>
        /// Zero counts as unset: a stored 0 with defaultValue 20 returns 20, and a stored 12
        /// returns 12. Negative stored values are returned unchanged.
        /// </summary>
        public int GetItemsPerPageValue(int defaultValue)
        {
            if (ItemsPerPage == null || ItemsPerPage.Value == 0)
            {
                return defaultValue;
            }
            return ItemsPerPage.Value;
        }

        /// <summary>
        /// The int settings from here through CategoryImageMaxHeight are plain typed wrappers with
        /// no fallback; callers get the Setting&lt;int&gt; and read Value themselves.
        /// </summary>
        public Setting<int> ShopByPriceFrom
        {
            get { return GetSetting<int>(GlobalSettings.ShopByPriceFrom); }
        }

        public Setting<int> ShopByPriceTo
        {
            get { return GetSetting<int>(GlobalSettings.ShopByPriceTo); }
        }

        public Setting<int> ShopByPriceIncrement
        {
            get { return GetSetting<int>(GlobalSettings.ShopByPriceIncrement); }
        }

        public Setting<int> ProductImageMaxWidth
        {
            get { return GetSetting<int>(GlobalSettings.ProductImageMaxWidth); }
        }

        public Setting<int> ProductImageMaxHeight
        {
            get { return GetSetting<int>(GlobalSettings.ProductImageMaxHeight); }
        }

        public Setting<int> CategoryImageMaxWidth
        {
            get { return GetSetting<int>(GlobalSettings.CategoryImageMaxWidth); }
        }

        public Setting<int> CategoryImageMaxHeight
        {
            get { return GetSetting<int>(GlobalSettings.CategoryImageMaxHeight); }
        }

        public Setting<string> GoogleAnalyticsScript
        {
            get { return GetSetting<string>(GlobalSettings.GoogleAnalyticsScript); }
        }

        public Setting<bool> GoogleAnalyticsEnabled
        {
            get { return GetSetting<bool>(GlobalSettings.GoogleAnalyticsEnabled); }
        }

        /// <summary>
        /// SMTP settings are exposed without a fallback to the mail configuration, unlike the email
        /// addresses above.
        /// </summary>
        public Setting<string> SmtpHost
        {
            get { return GetSetting<string>(GlobalSettings.SmtpHost); }
        }

        public Setting<string> SmtpUser
        {
            get { return GetSetting<string>(GlobalSettings.SmtpUser); }
        }

        public Setting<string> SmtpPassword
        {
            get { return GetSetting<string>(GlobalSettings.SmtpPassword); }
        }

        /// <summary>
        /// Meta settings are plain wrappers; each call goes through GetSetting and its lock.
        /// </summary>
        public Setting<string> ProductMetaTitle
        {
            get { return GetSetting<string>(GlobalSettings.ProductMetaTitle); }
        }

        public Setting<string> ProductMetaKeywords
        {
            get { return GetSetting<string>(GlobalSettings.ProductMetaKeywords); }
        }

        public Setting<string> ProductMetaDescription
        {
            get { return GetSetting<string>(GlobalSettings.ProductMetaDescription); }
        }

        public Setting<string> CategoryMetaTitle
        {
            get { return GetSetting<string>(GlobalSettings.CategoryMetaTitle); }
        }

        public Setting<string> CategoryMetaKeywords
        {
            get { return GetSetting<string>(GlobalSettings.CategoryMetaKeywords); }
        }

        public Setting<string> CategoryMetaDescription
        {
            get { return GetSetting<string>(GlobalSettings.CategoryMetaDescription); }
        }

        public Setting<string> ContentPageMetaKeywords
        {
            get { return GetSetting<string>(GlobalSettings.ContentPageMetaKeywords); }
        }

        public Setting<string> ContentPageMetaDescription
        {
            get { return GetSetting<string>(GlobalSettings.ContentPageMetaDescription); }
        }

        public Setting<string> BackendMetaTitlePrefix
        {
            get { return GetSetting<string>(GlobalSettings.BackendMetaTitlePrefix); }
        }
        /// <summary>
        /// Falls back only on a null setting: an existing setting with a null Value returns null,
        /// not String.Empty.
        /// </summary>
        public string BackendMetaTitlePrefixValue
        {
            get
            {
                if (BackendMetaTitlePrefix == null)
                {
                    return String.Empty;
                }
                return BackendMetaTitlePrefix.Value;
            }
        }

        public Setting<string> FrontendMetaTitlePrefix
        {
            get { return GetSetting<string>(GlobalSettings.FrontendMetaTitlePrefix); }
        }
        /// <summary>
        /// Same null-only fallback as BackendMetaTitlePrefixValue.
        /// </summary>
        public string FrontendMetaTitlePrefixValue
        {
            get
            {
                if (FrontendMetaTitlePrefix == null)
                {
                    return String.Empty;
                }
                return FrontendMetaTitlePrefix.Value;
            }
        }

        #region Payment

        /// <summary>
        /// Each payment ...Value property below returns String.Empty when GetSetting yields null,
        /// and otherwise the raw Value, which may itself be null or empty; callers that need text
        /// should still check it.
        /// </summary>
        public Setting<string> PayPalPaymentUrl
        {
            get { return GetSetting<string>(GlobalSettings.PayPalPaymentUrl); }
        }
        /// <summary>
        /// Reads PayPalPaymentUrl twice, each time through GetSetting and the cache lock.
        /// </summary>
        public string PayPalPaymentUrlValue
        {
            get
            {
                if (PayPalPaymentUrl == null)
                {
                    return String.Empty;
                }
                return PayPalPaymentUrl.Value;
            }
        }

        public Setting<string> PayPalAccount
        {
            get { return GetSetting<string>(GlobalSettings.PayPalAccount); }
        }
        public string PayPalAccountValue
        {
            get
            {
                if (PayPalAccount == null)
                {
                    return String.Empty;
                }
                return PayPalAccount.Value;
            }
        }

        public Setting<string> PaymentCanceledMessage
        {
            get { return GetSetting<string>(GlobalSettings.PaymentCanceledMessage); }
        }
        public string PaymentCanceledMessageValue
        {
            get
            {
                if (PaymentCanceledMessage == null)
                {
                    return String.Empty;
                }
                return PaymentCanceledMessage.Value;
            }
        }

        public Setting<string> WorldPayPaymentUrl
        {
            get { return GetSetting<string>(GlobalSettings.WorldPayPaymentUrl); }
        }
        public string WorldPayPaymentUrlValue
        {
            get
            {
                if (WorldPayPaymentUrl == null)
                {
                    return String.Empty;
                }
                return WorldPayPaymentUrl.Value;
            }
        }

        public Setting<string> WorldPayInstalationID
        {
            get { return GetSetting<string>(GlobalSettings.WorldPayInstalationID); }
        }
        public string WorldPayInstalationIDValue
        {
            get
            {
                if (WorldPayInstalationID == null)
                {
                    return String.Empty;
                }
                return WorldPayInstalationID.Value;
            }
        }

        public Setting<string> GcheckoutPaymentUrl
        {
            get { return GetSetting<string>(GlobalSettings.GcheckoutPaymentUrl); }
        }
        public string GcheckoutPaymentUrlValue
        {
            get
            {
                if (GcheckoutPaymentUrl == null)
                {
                    return String.Empty;
                }
                return GcheckoutPaymentUrl.Value;
            }
        }

        public Setting<string> GcheckoutMerchantID
        {
            get { return GetSetting<string>(GlobalSettings.GcheckoutMerchantID); }
        }
        public string GcheckoutMerchantIDValue
        {
            get
            {
                if (GcheckoutMerchantID == null)
                {
                    return String.Empty;
                }
                return GcheckoutMerchantID.Value;
            }
        }

        public Setting<string> GcheckoutMerchantKey
        {
            get { return GetSetting<string>(GlobalSettings.GcheckoutMerchantKey); }
        }
        public string GcheckoutMerchantKeyValue
        {
            get
            {
                if (GcheckoutMerchantKey == null)
                {
                    return String.Empty;
                }
                return GcheckoutMerchantKey.Value;
            }
        }

        public Setting<int> GoogleCheckoutBasketExpirationMinutes
        {
            get { return GetSetting<int>(GlobalSettings.GoogleCheckoutBasketExpirationMinutes); }
        }

        /// <summary>
        /// Returns 0 only for a null setting; otherwise it returns the stored Value unchanged.
        /// </summary>
        public int GoogleCheckoutBasketExpirationMinutesValue
        {
            get
            {
                if (GoogleCheckoutBasketExpirationMinutes == null)
                {
                    return 0; // default value if setting is missing
                }
                return GoogleCheckoutBasketExpirationMinutes.Value;
            }
        }

        public Setting<string> GcheckoutCurrencyID
        {
            get { return GetSetting<string>(GlobalSettings.GcheckoutCurrencyID); }
        }
        /// <summary>
        /// The currency ID is stored as text and parsed here: '42' gives 42, while an empty, null
        /// or non-numeric value such as 'abc' gives null, as does a null setting. Reading
        /// GcheckoutCurrencyID once into a local avoids repeated cache lookups.
        /// </summary>
        public Int32? GcheckoutCurrencyIDValue
        {
            get
            {
                Setting<string> setting = GcheckoutCurrencyID;
                if (setting == null)
                {
                    return null;
                }
                
                Int32 id = 0;

                if (Int32.TryParse(setting.Value, out id))
                {
                    return id;
                }

                return null;
            }
        }

        /// <summary>
        /// ProtX values follow the same null-only fallback.
        /// </summary>
        public Setting<string> ProtXPaymentUrl
        {
            get { return GetSetting<string>(GlobalSettings.ProtXPaymentUrl); }
        }
        public string ProtXPaymentUrlValue
        {
            get
            {
                if (ProtXPaymentUrl == null)
                {
                    return String.Empty;
                }
                return ProtXPaymentUrl.Value;
            }
        }

        public Setting<string> ProtXVendor
        {
            get { return GetSetting<string>(GlobalSettings.ProtXVendor); }
        }
        public string ProtXVendorValue
        {
            get
            {
                if (ProtXVendor == null)
                {
                    return String.Empty;
                }
                return ProtXVendor.Value;
            }
        }

        public Setting<string> ProtXEncryptionKey
        {
            get { return GetSetting<string>(GlobalSettings.ProtXEncryptionKey); }
        }
        public string ProtXEncryptionKeyValue
        {
            get
            {
                if (ProtXEncryptionKey == null)
                {
                    return String.Empty;
                }
                return ProtXEncryptionKey.Value;
            }
        }

        public Setting<string> ChronoPayPaymentUrl
        {
            get { return GetSetting<string>(GlobalSettings.ChronoPayPaymentUrl); }
        }
        /// <summary>
        /// The ChronoPay properties read the setting once into a local and start from String.Empty;
        /// the result matches the other payment properties.
        /// </summary>
        public string ChronoPayPaymentUrlValue
        {
            get
            {
                string value = String.Empty;

                Setting<string> setting = ChronoPayPaymentUrl;
                if (setting != null) { value = setting.Value; }
                return value;
            }
        }

        public Setting<string> ChronoPayProductId
        {
            get { return GetSetting<string>(GlobalSettings.ChronoPayProductId); }
        }
        public string ChronoPayProductIdValue
        {
            get
            {
                string value = String.Empty;

                Setting<string> setting = ChronoPayProductId;
                if (setting != null) { value = setting.Value; }
                return value;
            }
        }

        public Setting<string> ChronoPayProductName
        {
            get { return GetSetting<string>(GlobalSettings.ChronoPayProductName); }
        }
        public string ChronoPayProductNameValue
        {
            get
            {
                string value = String.Empty;

                Setting<string> setting = ChronoPayProductName;
                if (setting != null) { value = setting.Value; }
                return value;
            }
        }

        #endregion Payment
    }
}
