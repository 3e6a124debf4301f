#pragma warning disable 1591

namespace norteNia.PostcodeAWIntegration.uk.co.postcodeanywhere.services {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class LookupUK : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The SOAP action header sent is PostcodeAnywhere2/Nearest2. Wrapped style nests the
        /// parameters as child elements of one request element in the PostcodeAnywhere2 namespace,
        /// and Literal use sends them without SOAP encoding type annotations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/Nearest2", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NearestResults Nearest2(string Origin, string[] Destinations, enUnitType Units, int Items, [System.Xml.Serialization.XmlElementAttribute("Distance")] enDistance Distance1, string AccountCode, string LicenseKey, string MachineId) {
            // Invoke finds this method's metadata by the name Nearest2 and serializes the array by
            // position against the declared parameters, so the array order must match the
            // signature exactly. Because of its XmlElement attribute, Distance1 goes out as an
            // element named Distance. A SOAP fault from the service is thrown here as a
            // SoapException.
            object[] results = this.Invoke("Nearest2", new object[] {
                        Origin,
                        Destinations,
                        Units,
                        Items,
                        Distance1,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Element zero is the deserialized return value, built from this method's declared
            // NearestResults return type, so the cast matches what the serializer produced.
            return ((NearestResults)(results[0]));
        }
        
        /// <summary>
        /// This overload forwards with a null user state, so the completed event's UserState is
        /// null and overlapping Nearest2 calls cannot be told apart by it.
        /// </summary>
        public void Nearest2Async(string Origin, string[] Destinations, enUnitType Units, int Items, enDistance Distance1, string AccountCode, string LicenseKey, string MachineId) {
            this.Nearest2Async(Origin, Destinations, Units, Items, Distance1, AccountCode, LicenseKey, MachineId, null);
        }
        
        public void Nearest2Async(string Origin, string[] Destinations, enUnitType Units, int Items, enDistance Distance1, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // The callback delegate is created on first use and reused after that, so every later
            // Nearest2Async call shares one delegate bound to OnNearest2OperationCompleted.
            if ((this.Nearest2OperationCompleted == null)) {
                this.Nearest2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnNearest2OperationCompleted);
            }
            // InvokeAsync returns at once and looks up the same Nearest2 metadata as the
            // synchronous call. That is why the Distance element name still applies, even though
            // this overload's parameter carries no attribute. Completion is posted through the
            // callback on the synchronization context captured when the call started.
            this.InvokeAsync("Nearest2", new object[] {
                        Origin,
                        Destinations,
                        Units,
                        Items,
                        Distance1,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.Nearest2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per finished Nearest2 request, whether it succeeded, failed or was cancelled;
        /// the base class supplies an InvokeCompletedEventArgs as arg.
        /// </summary>
        private void OnNearest2OperationCompleted(object arg) {
            // With no subscriber, the outcome of the call, including any error, is dropped without
            // notice.
            if ((this.Nearest2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState pass through unchanged, so handlers
                // should check Error and Cancelled before reading the result.
                this.Nearest2Completed(this, new Nearest2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same inputs as Nearest2 but is a separate operation,
        /// PostcodeAnywhere2/Nearest2_DataSet, whose response is a DataSet rather than a
        /// NearestResults object.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/Nearest2_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet Nearest2_DataSet(string Origin, string[] Destinations, enUnitType Units, int Items, [System.Xml.Serialization.XmlElementAttribute("Distance")] enDistance Distance1, string AccountCode, string LicenseKey, string MachineId) {
            // The order Origin, Destinations, Units, Items, Distance1, then AccountCode,
            // LicenseKey, MachineId mirrors Nearest2. Switching between the two forms only changes
            // the call and how the result is read.
            object[] results = this.Invoke("Nearest2_DataSet", new object[] {
                        Origin,
                        Destinations,
                        Units,
                        Items,
                        Distance1,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // The DataSet is built from the schema and data carried in the response, so its tables
            // and columns are set by the reply rather than fixed in this code.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state; use the longer overload to tag concurrent calls.
        /// </summary>
        public void Nearest2_DataSetAsync(string Origin, string[] Destinations, enUnitType Units, int Items, enDistance Distance1, string AccountCode, string LicenseKey, string MachineId) {
            this.Nearest2_DataSetAsync(Origin, Destinations, Units, Items, Distance1, AccountCode, LicenseKey, MachineId, null);
        }
        
        public void Nearest2_DataSetAsync(string Origin, string[] Destinations, enUnitType Units, int Items, enDistance Distance1, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Lazily caches the callback for the DataSet variant, kept apart from the Nearest2
            // callback so each operation raises its own event.
            if ((this.Nearest2_DataSetOperationCompleted == null)) {
                this.Nearest2_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNearest2_DataSetOperationCompleted);
            }
            // The operation name passed here must equal the synchronous method's name, or the base
            // class cannot find the attributed metadata that shapes the request.
            this.InvokeAsync("Nearest2_DataSet", new object[] {
                        Origin,
                        Destinations,
                        Units,
                        Items,
                        Distance1,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.Nearest2_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for Nearest2_DataSet, reached through the cached callback on the
        /// captured synchronization context.
        /// </summary>
        private void OnNearest2_DataSetOperationCompleted(object arg) {
            if ((this.Nearest2_DataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw outcome in Nearest2_DataSetCompletedEventArgs; when the call
                // failed or was cancelled, the Error and Cancelled members say so.
                this.Nearest2_DataSetCompleted(this, new Nearest2_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike Nearest2, StoredNearest sends no Destinations array and no Distance option, only
        /// origin, units, item count and the three credential strings.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/StoredNearest", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NearestResults StoredNearest(string Origin, enUnitType Units, int Items, string AccountCode, string LicenseKey, string MachineId) {
            // Six values in signature order. Units is an enUnitType, which the serializer writes
            // as the enum member's XML text rather than its number, and Items is written as an
            // integer.
            object[] results = this.Invoke("StoredNearest", new object[] {
                        Origin,
                        Units,
                        Items,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // The StoredNearest result is deserialized into the same NearestResults type the
            // Nearest2 calls use, so code that reads results can serve both.
            return ((NearestResults)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state to the seven-argument overload.
        /// </summary>
        public void StoredNearestAsync(string Origin, enUnitType Units, int Items, string AccountCode, string LicenseKey, string MachineId) {
            this.StoredNearestAsync(Origin, Units, Items, AccountCode, LicenseKey, MachineId, null);
        }
        
        public void StoredNearestAsync(string Origin, enUnitType Units, int Items, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // The callback field is checked and set without a lock. If two threads start the first
            // call together, each may create a delegate; both point at the same handler, so either
            // works.
            if ((this.StoredNearestOperationCompleted == null)) {
                this.StoredNearestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStoredNearestOperationCompleted);
            }
            // The argument array has no Destinations slot; reusing the Nearest2 ordering here
            // would shift every value into the wrong element.
            this.InvokeAsync("StoredNearest", new object[] {
                        Origin,
                        Units,
                        Items,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.StoredNearestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises StoredNearestCompleted only if a handler is attached at the moment the call
        /// finishes.
        /// </summary>
        private void OnStoredNearestOperationCompleted(object arg) {
            if ((this.StoredNearestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The user state given to StoredNearestAsync comes back here unchanged, letting a
                // handler match a result to its request.
                this.StoredNearestCompleted(this, new StoredNearestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// DataSet form of StoredNearest, sent with its own SOAP action, StoredNearest_DataSet.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/StoredNearest_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet StoredNearest_DataSet(string Origin, enUnitType Units, int Items, string AccountCode, string LicenseKey, string MachineId) {
            // Same six values in the same order as StoredNearest.
            object[] results = this.Invoke("StoredNearest_DataSet", new object[] {
                        Origin,
                        Units,
                        Items,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns the DataSet taken from element zero of Invoke's result array.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void StoredNearest_DataSetAsync(string Origin, enUnitType Units, int Items, string AccountCode, string LicenseKey, string MachineId) {
            this.StoredNearest_DataSetAsync(Origin, Units, Items, AccountCode, LicenseKey, MachineId, null);
        }
        
        public void StoredNearest_DataSetAsync(string Origin, enUnitType Units, int Items, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Caches the StoredNearest_DataSet callback on first use.
            if ((this.StoredNearest_DataSetOperationCompleted == null)) {
                this.StoredNearest_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStoredNearest_DataSetOperationCompleted);
            }
            // Starts the call under the name StoredNearest_DataSet, which ties it to the
            // attributed synchronous method.
            this.InvokeAsync("StoredNearest_DataSet", new object[] {
                        Origin,
                        Units,
                        Items,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.StoredNearest_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler that turns the base-class arguments into the typed
        /// StoredNearest_DataSet event.
        /// </summary>
        private void OnStoredNearest_DataSetOperationCompleted(object arg) {
            if ((this.StoredNearest_DataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are forwarded, so a failed DataSet call still reaches
                // subscribers rather than being thrown on a worker thread.
                this.StoredNearest_DataSetCompleted(this, new StoredNearest_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// StoredNearest2 adds the Distance option to StoredNearest but, like it, sends no
        /// Destinations. Distance1 is serialized under the element name Distance.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/StoredNearest2", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NearestResults StoredNearest2(string Origin, enUnitType Units, int Items, [System.Xml.Serialization.XmlElementAttribute("Distance")] enDistance Distance1, string AccountCode, string LicenseKey, string MachineId) {
            // Order is Origin, Units, Items, Distance1, then credentials; Distance1 sits after
            // Items, the same place it takes in Nearest2.
            object[] results = this.Invoke("StoredNearest2", new object[] {
                        Origin,
                        Units,
                        Items,
                        Distance1,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns the NearestResults built from the response.
            return ((NearestResults)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state; the Distance value passes through unchanged.
        /// </summary>
        public void StoredNearest2Async(string Origin, enUnitType Units, int Items, enDistance Distance1, string AccountCode, string LicenseKey, string MachineId) {
            this.StoredNearest2Async(Origin, Units, Items, Distance1, AccountCode, LicenseKey, MachineId, null);
        }
        
        public void StoredNearest2Async(string Origin, enUnitType Units, int Items, enDistance Distance1, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Caches the StoredNearest2 callback on first use.
            if ((this.StoredNearest2OperationCompleted == null)) {
                this.StoredNearest2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnStoredNearest2OperationCompleted);
            }
            // Seven values sent by position; the Distance element name comes from the synchronous
            // StoredNearest2 method's attribute, looked up by this name.
            this.InvokeAsync("StoredNearest2", new object[] {
                        Origin,
                        Units,
                        Items,
                        Distance1,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.StoredNearest2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when a StoredNearest2 call finishes, whatever the outcome.
        /// </summary>
        private void OnStoredNearest2OperationCompleted(object arg) {
            if ((this.StoredNearest2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds StoredNearest2CompletedEventArgs from the raw results, error, cancel flag
                // and user state.
                this.StoredNearest2Completed(this, new StoredNearest2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// DataSet form of StoredNearest2, with the same parameters and Distance element mapping.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/StoredNearest2_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet StoredNearest2_DataSet(string Origin, enUnitType Units, int Items, [System.Xml.Serialization.XmlElementAttribute("Distance")] enDistance Distance1, string AccountCode, string LicenseKey, string MachineId) {
            // Argument order must stay identical to the signature above for positional
            // serialization.
            object[] results = this.Invoke("StoredNearest2_DataSet", new object[] {
                        Origin,
                        Units,
                        Items,
                        Distance1,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns the DataSet from element zero of the result array.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void StoredNearest2_DataSetAsync(string Origin, enUnitType Units, int Items, enDistance Distance1, string AccountCode, string LicenseKey, string MachineId) {
            this.StoredNearest2_DataSetAsync(Origin, Units, Items, Distance1, AccountCode, LicenseKey, MachineId, null);
        }
        
        public void StoredNearest2_DataSetAsync(string Origin, enUnitType Units, int Items, enDistance Distance1, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Caches the StoredNearest2_DataSet callback on first use.
            if ((this.StoredNearest2_DataSetOperationCompleted == null)) {
                this.StoredNearest2_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStoredNearest2_DataSetOperationCompleted);
            }
            // Starts the call with the same seven values as the synchronous form.
            this.InvokeAsync("StoredNearest2_DataSet", new object[] {
                        Origin,
                        Units,
                        Items,
                        Distance1,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.StoredNearest2_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for StoredNearest2_DataSet.
        /// </summary>
        private void OnStoredNearest2_DataSetOperationCompleted(object arg) {
            if ((this.StoredNearest2_DataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the outcome on unchanged in StoredNearest2_DataSetCompletedEventArgs.
                this.StoredNearest2_DataSetCompleted(this, new StoredNearest2_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// NearestRadial sends an integer Radius between Units and Items and has no Distance
        /// option. Items therefore sits in a different slot than in Nearest2, and the array below
        /// must follow this signature rather than the Nearest2 one.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/NearestRadial", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NearestResults NearestRadial(string Origin, string[] Destinations, enUnitType Units, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId) {
            // Eight values: Origin, Destinations, Units, Radius, Items, then credentials. For
            // example, Radius 10 and Items 5 are written as elements with those integers in that
            // order.
            object[] results = this.Invoke("NearestRadial", new object[] {
                        Origin,
                        Destinations,
                        Units,
                        Radius,
                        Items,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns the same NearestResults type used by the non-radial searches.
            return ((NearestResults)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state; Radius and Items keep their positions.
        /// </summary>
        public void NearestRadialAsync(string Origin, string[] Destinations, enUnitType Units, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId) {
            this.NearestRadialAsync(Origin, Destinations, Units, Radius, Items, AccountCode, LicenseKey, MachineId, null);
        }
        
        public void NearestRadialAsync(string Origin, string[] Destinations, enUnitType Units, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Caches the NearestRadial callback on first use.
            if ((this.NearestRadialOperationCompleted == null)) {
                this.NearestRadialOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNearestRadialOperationCompleted);
            }
            // Async request built from the same ordered values as the synchronous call.
            this.InvokeAsync("NearestRadial", new object[] {
                        Origin,
                        Destinations,
                        Units,
                        Radius,
                        Items,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.NearestRadialOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when a NearestRadial call finishes.
        /// </summary>
        private void OnNearestRadialOperationCompleted(object arg) {
            if ((this.NearestRadialCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises NearestRadialCompleted carrying the raw outcome and the caller's user
                // state.
                this.NearestRadialCompleted(this, new NearestRadialCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// DataSet form of NearestRadial, sent under its own SOAP action.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/NearestRadial_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet NearestRadial_DataSet(string Origin, string[] Destinations, enUnitType Units, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId) {
            // Same eight-value order as NearestRadial, Radius before Items.
            object[] results = this.Invoke("NearestRadial_DataSet", new object[] {
                        Origin,
                        Destinations,
                        Units,
                        Radius,
                        Items,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns the DataSet from element zero.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void NearestRadial_DataSetAsync(string Origin, string[] Destinations, enUnitType Units, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId) {
            this.NearestRadial_DataSetAsync(Origin, Destinations, Units, Radius, Items, AccountCode, LicenseKey, MachineId, null);
        }
        
        public void NearestRadial_DataSetAsync(string Origin, string[] Destinations, enUnitType Units, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Caches the NearestRadial_DataSet callback on first use.
            if ((this.NearestRadial_DataSetOperationCompleted == null)) {
                this.NearestRadial_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNearestRadial_DataSetOperationCompleted);
            }
            // Starts the call under the NearestRadial_DataSet name.
            this.InvokeAsync("NearestRadial_DataSet", new object[] {
                        Origin,
                        Destinations,
                        Units,
                        Radius,
                        Items,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.NearestRadial_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for NearestRadial_DataSet.
        /// </summary>
        private void OnNearestRadial_DataSetOperationCompleted(object arg) {
            if ((this.NearestRadial_DataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results, error, cancel flag and user state in
                // NearestRadial_DataSetCompletedEventArgs.
                this.NearestRadial_DataSetCompleted(this, new NearestRadial_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// StoredNearestRadial combines a radius with no Destinations array, so the order is
        /// Origin, Units, Radius, Items, then credentials.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/StoredNearestRadial", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NearestResults StoredNearestRadial(string Origin, enUnitType Units, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId) {
            // Seven values by position; dropping Destinations moves Units up to the second slot.
            object[] results = this.Invoke("StoredNearestRadial", new object[] {
                        Origin,
                        Units,
                        Radius,
                        Items,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns the NearestResults from the response.
            return ((NearestResults)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void StoredNearestRadialAsync(string Origin, enUnitType Units, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId) {
            this.StoredNearestRadialAsync(Origin, Units, Radius, Items, AccountCode, LicenseKey, MachineId, null);
        }
        
        public void StoredNearestRadialAsync(string Origin, enUnitType Units, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Caches the StoredNearestRadial callback on first use.
            if ((this.StoredNearestRadialOperationCompleted == null)) {
                this.StoredNearestRadialOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStoredNearestRadialOperationCompleted);
            }
            // Async request built from the same seven values.
            this.InvokeAsync("StoredNearestRadial", new object[] {
                        Origin,
                        Units,
                        Radius,
                        Items,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.StoredNearestRadialOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when a StoredNearestRadial call finishes.
        /// </summary>
        private void OnStoredNearestRadialOperationCompleted(object arg) {
            if ((this.StoredNearestRadialCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises StoredNearestRadialCompleted with the unchanged outcome.
                this.StoredNearestRadialCompleted(this, new StoredNearestRadialCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// DataSet form of StoredNearestRadial.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/StoredNearestRadial_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet StoredNearestRadial_DataSet(string Origin, enUnitType Units, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId) {
            // Same seven-value order as StoredNearestRadial.
            object[] results = this.Invoke("StoredNearestRadial_DataSet", new object[] {
                        Origin,
                        Units,
                        Radius,
                        Items,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns the DataSet from element zero.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void StoredNearestRadial_DataSetAsync(string Origin, enUnitType Units, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId) {
            this.StoredNearestRadial_DataSetAsync(Origin, Units, Radius, Items, AccountCode, LicenseKey, MachineId, null);
        }
        
        public void StoredNearestRadial_DataSetAsync(string Origin, enUnitType Units, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Caches the StoredNearestRadial_DataSet callback on first use.
            if ((this.StoredNearestRadial_DataSetOperationCompleted == null)) {
                this.StoredNearestRadial_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStoredNearestRadial_DataSetOperationCompleted);
            }
            // Starts the call under the StoredNearestRadial_DataSet name.
            this.InvokeAsync("StoredNearestRadial_DataSet", new object[] {
                        Origin,
                        Units,
                        Radius,
                        Items,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.StoredNearestRadial_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for StoredNearestRadial_DataSet.
        /// </summary>
        private void OnStoredNearestRadial_DataSetOperationCompleted(object arg) {
            if ((this.StoredNearestRadial_DataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome in StoredNearestRadial_DataSetCompletedEventArgs.
                this.StoredNearestRadial_DataSetCompleted(this, new StoredNearestRadial_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// StartDate is a DateTime and is serialized as an XML dateTime value, while EndDate is a
        /// string sent exactly as given. The caller therefore controls the end date's text format,
        /// and the two bounds are typed differently.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/Changes", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ChangesResults Changes(System.DateTime StartDate, string EndDate, string AccountCode, string LicenseKey, string MachineId) {
            // Five values: StartDate, EndDate, then the three credential strings.
            object[] results = this.Invoke("Changes", new object[] {
                        StartDate,
                        EndDate,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns the ChangesResults built from the response.
            return ((ChangesResults)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void ChangesAsync(System.DateTime StartDate, string EndDate, string AccountCode, string LicenseKey, string MachineId) {
            this.ChangesAsync(StartDate, EndDate, AccountCode, LicenseKey, MachineId, null);
        }
        
        public void ChangesAsync(System.DateTime StartDate, string EndDate, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Caches the Changes callback on first use.
            if ((this.ChangesOperationCompleted == null)) {
                this.ChangesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangesOperationCompleted);
            }
            // Async request using the same mixed DateTime and string date arguments.
            this.InvokeAsync("Changes", new object[] {
                        StartDate,
                        EndDate,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ChangesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when a Changes call finishes.
        /// </summary>
        private void OnChangesOperationCompleted(object arg) {
            if ((this.ChangesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises ChangesCompleted with the raw outcome and user state.
                this.ChangesCompleted(this, new ChangesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// DataSet form of Changes, with the same DateTime start and string end.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/Changes_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet Changes_DataSet(System.DateTime StartDate, string EndDate, string AccountCode, string LicenseKey, string MachineId) {
            // Same five-value order as Changes.
            object[] results = this.Invoke("Changes_DataSet", new object[] {
                        StartDate,
                        EndDate,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns the DataSet from element zero.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void Changes_DataSetAsync(System.DateTime StartDate, string EndDate, string AccountCode, string LicenseKey, string MachineId) {
            this.Changes_DataSetAsync(StartDate, EndDate, AccountCode, LicenseKey, MachineId, null);
        }
        
        public void Changes_DataSetAsync(System.DateTime StartDate, string EndDate, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Caches the Changes_DataSet callback on first use.
            if ((this.Changes_DataSetOperationCompleted == null)) {
                this.Changes_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChanges_DataSetOperationCompleted);
            }
            // Starts the call under the Changes_DataSet name.
            this.InvokeAsync("Changes_DataSet", new object[] {
                        StartDate,
                        EndDate,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.Changes_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for Changes_DataSet.
        /// </summary>
        private void OnChanges_DataSetOperationCompleted(object arg) {
            if ((this.Changes_DataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the outcome in Changes_DataSetCompletedEventArgs.
                this.Changes_DataSetCompleted(this, new Changes_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends six address fields, Postcode, Street, Organisation, Building, Town and a free-form
        /// Address, followed by the same three credential strings used by every operation here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/Cleanse", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CleanseResults Cleanse(string Postcode, string Street, string Organisation, string Building, string Town, string Address, string AccountCode, string LicenseKey, string MachineId) {
            // Nine values by position. All address fields are strings, so swapping two adjacent
            // arguments still compiles but would send, for example, the town in the Street
            // element.
            object[] results = this.Invoke("Cleanse", new object[] {
                        Postcode,
                        Street,
                        Organisation,
                        Building,
                        Town,
                        Address,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns the CleanseResults built from the response.
            return ((CleanseResults)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state to the ten-argument overload.
        /// </summary>
        public void CleanseAsync(string Postcode, string Street, string Organisation, string Building, string Town, string Address, string AccountCode, string LicenseKey, string MachineId) {
            this.CleanseAsync(Postcode, Street, Organisation, Building, Town, Address, AccountCode, LicenseKey, MachineId, null);
        }
        
        public void CleanseAsync(string Postcode, string Street, string Organisation, string Building, string Town, string Address, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Caches the Cleanse callback on first use.
            if ((this.CleanseOperationCompleted == null)) {
                this.CleanseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCleanseOperationCompleted);
            }
            // Async request with the nine values in the same order as the synchronous Cleanse.
            this.InvokeAsync("Cleanse", new object[] {
                        Postcode,
                        Street,
                        Organisation,
                        Building,
                        Town,
                        Address,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.CleanseOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when a Cleanse call finishes.
        /// </summary>
        private void OnCleanseOperationCompleted(object arg) {
            if ((this.CleanseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises CleanseCompleted with the raw outcome and user state.
                this.CleanseCompleted(this, new CleanseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// DataSet form of Cleanse, taking the same nine address and credential strings.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/Cleanse_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet Cleanse_DataSet(string Postcode, string Street, string Organisation, string Building, string Town, string Address, string AccountCode, string LicenseKey, string MachineId) {
            // Same nine-value order as Cleanse.
            object[] results = this.Invoke("Cleanse_DataSet", new object[] {
                        Postcode,
                        Street,
                        Organisation,
                        Building,
                        Town,
                        Address,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns the DataSet from element zero.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state, so the completed notification carries no caller token.
        /// </summary>
        public void Cleanse_DataSetAsync(string Postcode, string Street, string Organisation, string Building, string Town, string Address, string AccountCode, string LicenseKey, string MachineId) {
            this.Cleanse_DataSetAsync(Postcode, Street, Organisation, Building, Town, Address, AccountCode, LicenseKey, MachineId, null);
        }
    }
}

#pragma warning restore 1591
