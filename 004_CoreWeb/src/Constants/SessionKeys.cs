/*
 * Holds the string keys under which values are kept in the session, bound to
 * Config/Web/SessionKeys.xml through XmlConfigProvider. Each value is only a key, not the stored
 * data; two equal strings used in one session would reach the same slot, so the values need to
 * stay distinct. Field names and values sometimes differ: LastErrorKey holds "LastError", while
 * SessionSiteIDKey holds "SessionSiteIDKey".
 */
using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants.Providers;

namespace Core.Web.Constants
{
    [ConfigProvider(typeof(XmlConfigProvider), "Config/Web/SessionKeys.xml")]
    public class SessionKeys : norteNia.Core.Config.Constants.Config<SessionKeys>
    {
        public string Entity = "Entity";

        public string Value = "Value";

        public string GoogleExportResult = "GoogleExportResult";

        public string ResendLinksResult = "ResendLinksResult";

        public string AttributesWithValues = "AttributesWithValues";

        public string ExportCustomerCondition = "ExportCustomerCondition";
        
        public string ExportProductCondition = "ExportProductCondition";

        public string GoogleBaseExportCondition = "GoogleBaseExportCondition";

        public string SearchRequestKey = "SearchRequest";

        public string SearchInputIdKey = "SearchInputId";

        public string IsAdvancedSearchKey = "IsAdvancedSearch";

        public string Basket = "Basket";
        public string CurrencyConverter = "CurrencyConverter";

        public string AttributeValues = "AttributeValues";
        
        public string CategoryStorage = "CategoryStorage";

        public string Subscription = "Subscription";

        public string LastErrorKey = "LastError";

        public string SettingSessionKey = "Setting";

        public string SubscriptionRequestSessionKey = "SubscriptionRequest";

        public string SortChangerSessionKey = "SortChanger";

        public string TaskManager = "TaskManager";

        public string CurrentImportTask = "CurrentImportTask";

        public string ProductAttributesChanged = "ProductAttributesChanged";

        /// <summary>
        /// Source and destination currency-rate change flags use separate keys, so each side is
        /// kept apart.
        /// </summary>
        public string SourceCurrencyRatesChanged = "SourceCurrencyRatesChanged";
        public string DestinationCurrencyRatesChanged = "DestinationCurrencyRatesChanged";

        public string SelectedCustomer = "SelectedCustomer";

        public string ParentCategory = "ParentCategory";
        public string SelectedProductKitCategory = "SelectedProductKitCategory";

        public string SessionSiteIDKey = "SessionSiteIDKey";

        public string CurrentKitAssembly = "CurrentKitAssembly";

        public string CurrentReindexTask = "CurrentReindexTask";

        /// <summary>
        /// The selected entity type, sort column and page size of the recently modified listing
        /// each get their own key.
        /// </summary>
        public string RecentlyModifiedSelectedEntityTypeKey = "RecentlyModifiedSelectedEntityType";

        public string RecentlyModifiedSortColumnKey = "RecentlyModifiedSortColumn";

        public string RecentlyModifiedPageSizeKey = "RecentlyModifiedPageSize";

        public string CurrentProgressManagerKey = "CurrentProgressManager";

        public string LastExecutionResultKey = "LastExecutionResult";
    }
}
