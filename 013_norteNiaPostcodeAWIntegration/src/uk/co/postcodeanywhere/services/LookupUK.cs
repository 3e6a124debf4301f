namespace norteNia.PostcodeAWIntegration.uk.co.postcodeanywhere.services {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LookupUKSoap", Namespace="PostcodeAnywhere2")]
    public partial class LookupUK : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback BrowseOperationCompleted;
        
        private System.Threading.SendOrPostCallback Browse_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByAreaOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByArea_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByPostcodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByPostcode_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByPostcode_CombinedOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByPostcodeFilteredOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByPostcodeFiltered_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByCoordinatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByCoordinates_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByOutcodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByOutcode_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByOrganisationOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByOrganisation_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByOrganisation_CombinedOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByStreetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByStreet_DatasetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByStreetFilteredOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByStreetFiltered_DatasetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByStreet_CombinedOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByBuildingOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByBuilding_DatasetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByBuilding_CombinedOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByStreetKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByStreetKey_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByStreetKey_CombinedOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByLocalityKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByLocalityKey_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByLocationOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByLocation_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback LocationOperationCompleted;
        
        private System.Threading.SendOrPostCallback Location_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByFreeTextOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByFreeText_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByFreeText_CombinedOperationCompleted;
        
        private System.Threading.SendOrPostCallback FetchAddress_SimpleOperationCompleted;
        
        private System.Threading.SendOrPostCallback FetchAddressOperationCompleted;
        
        private System.Threading.SendOrPostCallback FetchAddress2OperationCompleted;
        
        private System.Threading.SendOrPostCallback FastAddress2OperationCompleted;
        
        private System.Threading.SendOrPostCallback FastAddressOperationCompleted;
        
        private System.Threading.SendOrPostCallback FetchAddress_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback FastAddress_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback DistanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback NearestPostcodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback NearestPostcode_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback NearestOperationCompleted;
        
        private System.Threading.SendOrPostCallback Nearest_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback Nearest2OperationCompleted;
        
        private System.Threading.SendOrPostCallback Nearest2_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback StoredNearestOperationCompleted;
        
        private System.Threading.SendOrPostCallback StoredNearest_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback StoredNearest2OperationCompleted;
        
        private System.Threading.SendOrPostCallback StoredNearest2_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback NearestRadialOperationCompleted;
        
        private System.Threading.SendOrPostCallback NearestRadial_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback StoredNearestRadialOperationCompleted;

        private System.Threading.SendOrPostCallback StoredNearestRadial_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangesOperationCompleted;
        
        private System.Threading.SendOrPostCallback Changes_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback CleanseOperationCompleted;
        
        private System.Threading.SendOrPostCallback Cleanse_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback BatchCleanseOperationCompleted;
        
        private System.Threading.SendOrPostCallback BatchCleanse_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback BatchFetchOperationCompleted;
        
        private System.Threading.SendOrPostCallback BatchFetch_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback StatisticsByPostcodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback StatisticsByPostcode_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback StatisticsByOutcodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback StatisticsByOutcode_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback StatisticsBySectorOperationCompleted;
        
        private System.Threading.SendOrPostCallback StatisticsBySector_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback StatisticsByStreetKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback StatisticsByStreetKey_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback NearestOutcodesOperationCompleted;
        
        private System.Threading.SendOrPostCallback NearestOutcodes_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback NearestSectorsOperationCompleted;
        
        private System.Threading.SendOrPostCallback NearestSectors_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByPoBoxOperationCompleted;
        
        private System.Threading.SendOrPostCallback ByPoBox_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GeocodePostcodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GeocodePostcode_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GeocodeAddressIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GeocodeAddressId_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GeocodeAddressOperationCompleted;
        
        private System.Threading.SendOrPostCallback GeocodeAddress_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback Distance2OperationCompleted;
        
        private System.Threading.SendOrPostCallback Distance2_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback BatchPostcodeChangesOperationCompleted;
        
        private System.Threading.SendOrPostCallback BatchPostcodeChanges_DataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback FetchAddress3OperationCompleted;
        
        private System.Threading.SendOrPostCallback FastAddress3OperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public LookupUK() {
            this.Url = global::norteNia.PostcodeAWIntegration.Properties.Settings.Default.norteNia_PostcodeAWIntegration_uk_co_postcodeanywhere_services_LookupUK;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event BrowseCompletedEventHandler BrowseCompleted;
        
        /// <remarks/>
        public event Browse_DataSetCompletedEventHandler Browse_DataSetCompleted;
        
        /// <remarks/>
        public event ByAreaCompletedEventHandler ByAreaCompleted;
        
        /// <remarks/>
        public event ByArea_DataSetCompletedEventHandler ByArea_DataSetCompleted;
        
        /// <remarks/>
        public event ByPostcodeCompletedEventHandler ByPostcodeCompleted;
        
        /// <remarks/>
        public event ByPostcode_DataSetCompletedEventHandler ByPostcode_DataSetCompleted;
        
        /// <remarks/>
        public event ByPostcode_CombinedCompletedEventHandler ByPostcode_CombinedCompleted;
        
        /// <remarks/>
        public event ByPostcodeFilteredCompletedEventHandler ByPostcodeFilteredCompleted;
        
        /// <remarks/>
        public event ByPostcodeFiltered_DataSetCompletedEventHandler ByPostcodeFiltered_DataSetCompleted;
        
        /// <remarks/>
        public event ByCoordinatesCompletedEventHandler ByCoordinatesCompleted;
        
        /// <remarks/>
        public event ByCoordinates_DataSetCompletedEventHandler ByCoordinates_DataSetCompleted;
        
        /// <remarks/>
        public event ByOutcodeCompletedEventHandler ByOutcodeCompleted;
        
        /// <remarks/>
        public event ByOutcode_DataSetCompletedEventHandler ByOutcode_DataSetCompleted;
        
        /// <remarks/>
        public event ByOrganisationCompletedEventHandler ByOrganisationCompleted;
        
        /// <remarks/>
        public event ByOrganisation_DataSetCompletedEventHandler ByOrganisation_DataSetCompleted;
        
        /// <remarks/>
        public event ByOrganisation_CombinedCompletedEventHandler ByOrganisation_CombinedCompleted;
        
        /// <remarks/>
        public event ByStreetCompletedEventHandler ByStreetCompleted;
        
        /// <remarks/>
        public event ByStreet_DatasetCompletedEventHandler ByStreet_DatasetCompleted;
        
        /// <remarks/>
        public event ByStreetFilteredCompletedEventHandler ByStreetFilteredCompleted;
        
        /// <remarks/>
        public event ByStreetFiltered_DatasetCompletedEventHandler ByStreetFiltered_DatasetCompleted;
        
        /// <remarks/>
        public event ByStreet_CombinedCompletedEventHandler ByStreet_CombinedCompleted;
        
        /// <remarks/>
        public event ByBuildingCompletedEventHandler ByBuildingCompleted;
        
        /// <remarks/>
        public event ByBuilding_DatasetCompletedEventHandler ByBuilding_DatasetCompleted;
        
        /// <remarks/>
        public event ByBuilding_CombinedCompletedEventHandler ByBuilding_CombinedCompleted;
        
        /// <remarks/>
        public event ByStreetKeyCompletedEventHandler ByStreetKeyCompleted;
        
        /// <remarks/>
        public event ByStreetKey_DataSetCompletedEventHandler ByStreetKey_DataSetCompleted;
        
        /// <remarks/>
        public event ByStreetKey_CombinedCompletedEventHandler ByStreetKey_CombinedCompleted;
        
        /// <remarks/>
        public event ByLocalityKeyCompletedEventHandler ByLocalityKeyCompleted;
        
        /// <remarks/>
        public event ByLocalityKey_DataSetCompletedEventHandler ByLocalityKey_DataSetCompleted;
        
        /// <remarks/>
        public event ByLocationCompletedEventHandler ByLocationCompleted;
        
        /// <remarks/>
        public event ByLocation_DataSetCompletedEventHandler ByLocation_DataSetCompleted;
        
        /// <remarks/>
        public event LocationCompletedEventHandler LocationCompleted;
        
        /// <remarks/>
        public event Location_DataSetCompletedEventHandler Location_DataSetCompleted;
        
        /// <remarks/>
        public event ByFreeTextCompletedEventHandler ByFreeTextCompleted;
        
        /// <remarks/>
        public event ByFreeText_DataSetCompletedEventHandler ByFreeText_DataSetCompleted;
        
        /// <remarks/>
        public event ByFreeText_CombinedCompletedEventHandler ByFreeText_CombinedCompleted;
        
        /// <remarks/>
        public event FetchAddress_SimpleCompletedEventHandler FetchAddress_SimpleCompleted;
        
        /// <remarks/>
        public event FetchAddressCompletedEventHandler FetchAddressCompleted;
        
        /// <remarks/>
        public event FetchAddress2CompletedEventHandler FetchAddress2Completed;
        
        /// <remarks/>
        public event FastAddress2CompletedEventHandler FastAddress2Completed;
        
        /// <remarks/>
        public event FastAddressCompletedEventHandler FastAddressCompleted;
        
        /// <remarks/>
        public event FetchAddress_DataSetCompletedEventHandler FetchAddress_DataSetCompleted;
        
        /// <remarks/>
        public event FastAddress_DataSetCompletedEventHandler FastAddress_DataSetCompleted;
        
        /// <remarks/>
        public event DistanceCompletedEventHandler DistanceCompleted;
        
        /// <remarks/>
        public event NearestPostcodeCompletedEventHandler NearestPostcodeCompleted;
        
        /// <remarks/>
        public event NearestPostcode_DataSetCompletedEventHandler NearestPostcode_DataSetCompleted;
        
        /// <remarks/>
        public event NearestCompletedEventHandler NearestCompleted;
        
        /// <remarks/>
        public event Nearest_DataSetCompletedEventHandler Nearest_DataSetCompleted;
        
        /// <remarks/>
        public event Nearest2CompletedEventHandler Nearest2Completed;
        
        /// <remarks/>
        public event Nearest2_DataSetCompletedEventHandler Nearest2_DataSetCompleted;
        
        /// <remarks/>
        public event StoredNearestCompletedEventHandler StoredNearestCompleted;
        
        /// <remarks/>
        public event StoredNearest_DataSetCompletedEventHandler StoredNearest_DataSetCompleted;
        
        /// <remarks/>
        public event StoredNearest2CompletedEventHandler StoredNearest2Completed;
        
        /// <remarks/>
        public event StoredNearest2_DataSetCompletedEventHandler StoredNearest2_DataSetCompleted;
        
        /// <remarks/>
        public event NearestRadialCompletedEventHandler NearestRadialCompleted;
        
        /// <remarks/>
        public event NearestRadial_DataSetCompletedEventHandler NearestRadial_DataSetCompleted;
        
        /// <remarks/>
        public event StoredNearestRadialCompletedEventHandler StoredNearestRadialCompleted;
        
        /// <remarks/>
        public event StoredNearestRadial_DataSetCompletedEventHandler StoredNearestRadial_DataSetCompleted;
        
        /// <remarks/>
        public event ChangesCompletedEventHandler ChangesCompleted;
        
        /// <remarks/>
        public event Changes_DataSetCompletedEventHandler Changes_DataSetCompleted;
        
        /// <remarks/>
        public event CleanseCompletedEventHandler CleanseCompleted;
        
        /// <remarks/>
        public event Cleanse_DataSetCompletedEventHandler Cleanse_DataSetCompleted;
        
        /// <remarks/>
        public event BatchCleanseCompletedEventHandler BatchCleanseCompleted;
        
        /// <remarks/>
        public event BatchCleanse_DataSetCompletedEventHandler BatchCleanse_DataSetCompleted;
        
        /// <remarks/>
        public event BatchFetchCompletedEventHandler BatchFetchCompleted;
        
        /// <remarks/>
        public event BatchFetch_DataSetCompletedEventHandler BatchFetch_DataSetCompleted;
        
        /// <remarks/>
        public event StatisticsByPostcodeCompletedEventHandler StatisticsByPostcodeCompleted;
        
        /// <remarks/>
        public event StatisticsByPostcode_DataSetCompletedEventHandler StatisticsByPostcode_DataSetCompleted;
        
        /// <remarks/>
        public event StatisticsByOutcodeCompletedEventHandler StatisticsByOutcodeCompleted;
        
        /// <remarks/>
        public event StatisticsByOutcode_DataSetCompletedEventHandler StatisticsByOutcode_DataSetCompleted;
        
        /// <remarks/>
        public event StatisticsBySectorCompletedEventHandler StatisticsBySectorCompleted;
        
        /// <remarks/>
        public event StatisticsBySector_DataSetCompletedEventHandler StatisticsBySector_DataSetCompleted;
        
        /// <remarks/>
        public event StatisticsByStreetKeyCompletedEventHandler StatisticsByStreetKeyCompleted;
        
        /// <remarks/>
        public event StatisticsByStreetKey_DataSetCompletedEventHandler StatisticsByStreetKey_DataSetCompleted;
        
        /// <remarks/>
        public event NearestOutcodesCompletedEventHandler NearestOutcodesCompleted;
        
        /// <remarks/>
        public event NearestOutcodes_DataSetCompletedEventHandler NearestOutcodes_DataSetCompleted;
        
        /// <remarks/>
        public event NearestSectorsCompletedEventHandler NearestSectorsCompleted;
        
        /// <remarks/>
        public event NearestSectors_DataSetCompletedEventHandler NearestSectors_DataSetCompleted;
        
        /// <remarks/>
        public event ByPoBoxCompletedEventHandler ByPoBoxCompleted;
        
        /// <remarks/>
        public event ByPoBox_DataSetCompletedEventHandler ByPoBox_DataSetCompleted;
        
        /// <remarks/>
        public event GeocodePostcodeCompletedEventHandler GeocodePostcodeCompleted;
        
        /// <remarks/>
        public event GeocodePostcode_DataSetCompletedEventHandler GeocodePostcode_DataSetCompleted;
        
        /// <remarks/>
        public event GeocodeAddressIdCompletedEventHandler GeocodeAddressIdCompleted;
        
        /// <remarks/>
        public event GeocodeAddressId_DataSetCompletedEventHandler GeocodeAddressId_DataSetCompleted;
        
        /// <remarks/>
        public event GeocodeAddressCompletedEventHandler GeocodeAddressCompleted;
        
        /// <remarks/>
        public event GeocodeAddress_DataSetCompletedEventHandler GeocodeAddress_DataSetCompleted;
        
        /// <remarks/>
        public event Distance2CompletedEventHandler Distance2Completed;
        
        /// <remarks/>
        public event Distance2_DataSetCompletedEventHandler Distance2_DataSetCompleted;
        
        /// <remarks/>
        public event BatchPostcodeChangesCompletedEventHandler BatchPostcodeChangesCompleted;
        
        /// <remarks/>
        public event BatchPostcodeChanges_DataSetCompletedEventHandler BatchPostcodeChanges_DataSetCompleted;
        
        /// <summary>
        /// Looks up the addresses of a postcode. Service errors come back inside the result
        /// (IsError, ErrorMessage) rather than as a fault.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByPostcode", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InterimResults ByPostcode(string Postcode, string AccountCode, string LicenseKey, string MachineId) {
            object[] results = this.Invoke("ByPostcode", new object[] {
                        Postcode,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            return ((InterimResults)(results[0]));
        }
        
        /// <summary>
        /// True for a web service run by the local development server (localhost on a port from
        /// 1024 up), which is called with the default credentials.
        /// </summary>
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
