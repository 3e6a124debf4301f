namespace norteNia.PostcodeAWIntegration.uk.co.postcodeanywhere.services {
    
    // Types of the LookupUK messages, in the service's "PostcodeAnywhere2" XML namespace. Only the
    // members the project reads are declared; XmlSerializer skips the other elements of a response.
    // Each enum needs at least one member for the proxy's XmlSerializer mappings; the ones no
    // caller names hold one member for the value 0.
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="PostcodeAnywhere2")]
    public partial class InterimResults {
        
        /// <remarks/>
        public bool IsError { get; set; }
        
        /// <remarks/>
        public string ErrorMessage { get; set; }
        
        /// <remarks/>
        public InterimResult[] Results { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="PostcodeAnywhere2")]
    public partial class InterimResult {
        
        /// <remarks/>
        public string Id { get; set; }
        
        /// <remarks/>
        public string Description { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="PostcodeAnywhere2")]
    public partial class AddressResults {
        
        /// <remarks/>
        public Address[] Results { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="PostcodeAnywhere2")]
    public partial class Address {
        
        /// <remarks/>
        public string Line1 { get; set; }
        
        /// <remarks/>
        public string Line2 { get; set; }
        
        /// <remarks/>
        public string Line3 { get; set; }
        
        /// <remarks/>
        public string Line4 { get; set; }
        
        /// <remarks/>
        public string Line5 { get; set; }
        
        /// <remarks/>
        public string PostTown { get; set; }
        
        /// <remarks/>
        public string County { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="PostcodeAnywhere2")]
    public partial class CombinedResults {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="PostcodeAnywhere2")]
    public partial class NearestResults {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="PostcodeAnywhere2")]
    public partial class StatisticsResults {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="PostcodeAnywhere2")]
    public partial class GeocodeResults {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="PostcodeAnywhere2")]
    public partial class LocationResults {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="PostcodeAnywhere2")]
    public partial class DistanceResults {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="PostcodeAnywhere2")]
    public partial class CleanseResults {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="PostcodeAnywhere2")]
    public partial class ChangesResults {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="PostcodeAnywhere2")]
    public partial class BatchPostcodeChangesResults {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="PostcodeAnywhere2")]
    public enum enLanguage {
        
        /// <remarks/>
        enLanguageEnglish,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="PostcodeAnywhere2")]
    public enum enContentType {
        
        /// <remarks/>
        enContentStandardAddress,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="PostcodeAnywhere2")]
    public enum enUnitType {
        
        /// <remarks/>
        enUnitKilometres,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="PostcodeAnywhere2")]
    public enum enDatum {
        
        /// <remarks/>
        enDatumWGS84,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="PostcodeAnywhere2")]
    public enum enDistance {
        
        /// <remarks/>
        enDistanceStraightLine,
    }
}
