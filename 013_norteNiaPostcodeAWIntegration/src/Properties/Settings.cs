/*
 * Exposes three read-only, application-scoped settings through one shared, synchronized instance.
 * Each getter reads the value stored under its own property name, and ApplicationSettingsBase
 * falls back to the DefaultSettingValue when the configuration gives none.
 */
namespace norteNia.PostcodeAWIntegration.Properties {
    
    /// <summary>
    /// Settings of the part; a site overrides them in the applicationSettings section
    /// "norteNia.PostcodeAWIntegration.Properties.Settings" of its configuration.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the new instance so that access from concurrent threads is
        /// serialized; the static initializer runs before the first use of Default.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Every read returns that same instance, so all callers see one set of values.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Address of the LookupUK web service: the local endpoint the site runs.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1/PostcodeAnywhere/LookupUK.asmx")]
        public string norteNia_PostcodeAWIntegration_uk_co_postcodeanywhere_services_LookupUK {
            get {
                // The indexer key must equal the property name exactly; renaming one without the
                // other makes the lookup fail at run time.
                return ((string)(this["norteNia_PostcodeAWIntegration_uk_co_postcodeanywhere_services_LookupUK"]));
            }
        }
        
        /// <summary>
        /// Application-scoped with no setter, so the value changes only through configuration,
        /// never from code.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("United Kingdom")]
        public string DefaultCountryName {
            get {
                return ((string)(this["DefaultCountryName"]));
            }
        }
        
        /// <summary>
        /// Gives "Other" when the configuration sets no value.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Other")]
        public string EmptyCountyName {
            get {
                return ((string)(this["EmptyCountyName"]));
            }
        }
    }
}
