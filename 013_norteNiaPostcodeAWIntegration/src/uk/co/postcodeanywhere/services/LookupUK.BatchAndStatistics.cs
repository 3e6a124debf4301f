/*
 * Exposes a set of remote SOAP operations as client methods on the partial LookupUK proxy: bulk
 * address cleansing, bulk fetch by ID, area statistics by several kinds of key, and
 * nearest-outcode search. Most operations come as three pieces. A blocking method hands its
 * arguments to Invoke and casts the first returned object. An Async method queues the same request
 * through InvokeAsync. A private handler turns the framework's InvokeCompletedEventArgs into an
 * operation-specific event. Each operation keeps its own SendOrPostCallback field, which is
 * created on the first async call and reused after that. Every call forwards AccountCode,
 * LicenseKey and MachineId unchanged, and no argument is checked on the client before sending.
 */
namespace norteNia.PostcodeAWIntegration.uk.co.postcodeanywhere.services {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Data;
    
    
    /// <remarks/>
    public partial class LookupUK : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public void Cleanse_DataSetAsync(string Postcode, string Street, string Organisation, string Building, string Town, string Address, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // The completion delegate is created only on the first async call made through this
            // instance. Later calls reuse the stored delegate, so every pending Cleanse_DataSet
            // request on one proxy reports through the same private handler.
            if ((this.Cleanse_DataSetOperationCompleted == null)) {
                // Binds to the private handler rather than directly to the public event. The
                // handler can then build the typed event args and check for subscribers when the
                // call completes, not when it starts.
                this.Cleanse_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCleanse_DataSetOperationCompleted);
            }
            // InvokeAsync looks the operation up by this name, so the name must match a method on
            // this class that carries the SOAP metadata. The nine values are matched to that
            // method's parameters by position, so reordering them sends the wrong fields. The call
            // returns immediately. userState comes back unchanged in the completed event args,
            // which lets a caller tell overlapping requests apart or pass it to CancelAsync.
            this.InvokeAsync("Cleanse_DataSet", new object[] {
                        Postcode,
                        Street,
                        Organisation,
                        Building,
                        Town,
                        Address,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.Cleanse_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the queued request finishes, on the synchronization context captured when
        /// InvokeAsync was called. It receives the framework's completion data typed only as
        /// object.
        /// </summary>
        private void OnCleanse_DataSetOperationCompleted(object arg) {
            // When nothing is subscribed, the outcome (result, error and cancellation flag alike)
            // is silently discarded. Nothing is stored for later retrieval.
            if ((this.Cleanse_DataSetCompleted != null)) {
                // InvokeAsync hands its callback an InvokeCompletedEventArgs, which is why this
                // cast from object is expected to succeed.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies Results, Error, Cancelled and UserState into the typed args and raises
                // the event with this proxy as sender. A failed call arrives here with Error set
                // instead of as a thrown exception, so subscribers need to check it before reading
                // the result.
                this.Cleanse_DataSetCompleted(this, new Cleanse_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/BatchCleanse", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AddressResults BatchCleanse(string[] Addresses, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId) {
            // Blocks the calling thread until the response arrives. A transport failure or a SOAP
            // fault from the service surfaces as an exception thrown out of Invoke. The whole
            // Addresses array travels in one request, so three addresses cost one round trip, not
            // three. A null or empty array is sent as given.
            object[] results = this.Invoke("BatchCleanse", new object[] {
                        Addresses,
                        Language,
                        ContentType,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // With the wrapped parameter style and no out parameters, the response array carries
            // just the return value at index 0. The cast relies on the serializer having produced
            // the AddressResults type declared by this method.
            return ((AddressResults)(results[0]));
        }
        
        /// <remarks/>
        public void BatchCleanseAsync(string[] Addresses, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId) {
            // Passes a null userState. A subscriber therefore cannot tell this request from any
            // other null-state BatchCleanse request when the completed event fires.
            this.BatchCleanseAsync(Addresses, Language, ContentType, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void BatchCleanseAsync(string[] Addresses, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // This field belongs to BatchCleanse alone. Each operation keeps its own delegate, so
            // a completion is always routed to the handler of the operation that started it.
            if ((this.BatchCleanseOperationCompleted == null)) {
                // The delegate wraps the instance method, so the proxy stays referenced by the
                // stored callback for as long as the field holds it.
                this.BatchCleanseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBatchCleanseOperationCompleted);
            }
            // Reuses the SOAP metadata of the blocking BatchCleanse method above. The action,
            // namespaces and parameter order are therefore identical between the blocking and
            // async forms, and editing that attribute changes both.
            this.InvokeAsync("BatchCleanse", new object[] {
                        Addresses,
                        Language,
                        ContentType,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.BatchCleanseOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the batch outcome and forwards it to BatchCleanseCompleted subscribers, if any.
        /// </summary>
        private void OnBatchCleanseOperationCompleted(object arg) {
            // With no subscribers the batch result is simply lost; it is not kept for a later
            // call.
            if ((this.BatchCleanseCompleted != null)) {
                // Unwraps the framework's completion data; only its four properties are used
                // below.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw results array in BatchCleanseCompletedEventArgs so subscribers
                // receive the same values the blocking call would have returned.
                this.BatchCleanseCompleted(this, new BatchCleanseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/BatchCleanse_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet BatchCleanse_DataSet(string[] Addresses, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId) {
            // Sends the same six arguments as BatchCleanse but under a separate action. The
            // service therefore answers with a DataSet instead of an AddressResults object, and
            // only the response shape differs.
            object[] results = this.Invoke("BatchCleanse_DataSet", new object[] {
                        Addresses,
                        Language,
                        ContentType,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // The DataSet is again the single value in the response array. A caller reading it
            // must know the table layout the service returns, because nothing here describes it.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void BatchCleanse_DataSetAsync(string[] Addresses, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId) {
            // Forwards with a null state, so only one such request can be told apart per proxy
            // when results return.
            this.BatchCleanse_DataSetAsync(Addresses, Language, ContentType, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void BatchCleanse_DataSetAsync(string[] Addresses, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Lazily created like the other callbacks, but separate from BatchCleanse's field. A
            // DataSet completion is never delivered through the AddressResults handler.
            if ((this.BatchCleanse_DataSetOperationCompleted == null)) {
                // Binds the private handler defined below for this operation.
                this.BatchCleanse_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBatchCleanse_DataSetOperationCompleted);
            }
            // The action name here must match the blocking BatchCleanse_DataSet method above. The
            // async request then picks up that method's attribute and DataSet return type.
            this.InvokeAsync("BatchCleanse_DataSet", new object[] {
                        Addresses,
                        Language,
                        ContentType,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.BatchCleanse_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the DataSet outcome to BatchCleanse_DataSetCompleted subscribers.
        /// </summary>
        private void OnBatchCleanse_DataSetOperationCompleted(object arg) {
            // The subscriber check happens at completion time, so a handler attached after the
            // request started still receives this result.
            if ((this.BatchCleanse_DataSetCompleted != null)) {
                // Same cast as in the other handlers, relying on the framework's completion args
                // type.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled pass straight through, so the typed args report a failed or
                // cancelled batch exactly as the framework saw it.
                this.BatchCleanse_DataSetCompleted(this, new BatchCleanse_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/BatchFetch", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AddressResults BatchFetch(string[] IDs, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId) {
            // IDs sits in the first position where the cleanse calls put Addresses; the five
            // trailing arguments are the same. The entire array goes out as one request, and a
            // null array is not rejected here.
            object[] results = this.Invoke("BatchFetch", new object[] {
                        IDs,
                        Language,
                        ContentType,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns the AddressResults built from the single response value.
            return ((AddressResults)(results[0]));
        }
        
        /// <remarks/>
        public void BatchFetchAsync(string[] IDs, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId) {
            // Overload without state; supplies null as userState to the full form below.
            this.BatchFetchAsync(IDs, Language, ContentType, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void BatchFetchAsync(string[] IDs, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // BatchFetch has its own callback field, created the first time this async form runs
            // on the instance.
            if ((this.BatchFetchOperationCompleted == null)) {
                // Points the new delegate at OnBatchFetchOperationCompleted.
                this.BatchFetchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBatchFetchOperationCompleted);
            }
            // Queues the request and returns. Any exception from the remote call is reported later
            // through the event args, not thrown here.
            this.InvokeAsync("BatchFetch", new object[] {
                        IDs,
                        Language,
                        ContentType,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.BatchFetchOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises BatchFetchCompleted with the outcome of the queued fetch.
        /// </summary>
        private void OnBatchFetchOperationCompleted(object arg) {
            // No subscribers means the fetched results are discarded.
            if ((this.BatchFetchCompleted != null)) {
                // Casts the framework's completion object to read its results and status.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // UserState is handed back as given, letting a subscriber match this result to the
                // IDs array it sent.
                this.BatchFetchCompleted(this, new BatchFetchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/BatchFetch_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet BatchFetch_DataSet(string[] IDs, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId) {
            // Same six arguments as BatchFetch, sent to the DataSet-returning action so the
            // response comes back as tables rather than typed objects.
            object[] results = this.Invoke("BatchFetch_DataSet", new object[] {
                        IDs,
                        Language,
                        ContentType,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Casts slot 0, the only value in the response, to DataSet.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void BatchFetch_DataSetAsync(string[] IDs, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId) {
            // Supplies a null state and delegates to the full overload.
            this.BatchFetch_DataSetAsync(IDs, Language, ContentType, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void BatchFetch_DataSetAsync(string[] IDs, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Separate lazily created callback for the DataSet variant of the fetch.
            if ((this.BatchFetch_DataSetOperationCompleted == null)) {
                // Wires the callback to the handler below.
                this.BatchFetch_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBatchFetch_DataSetOperationCompleted);
            }
            // Looks up the BatchFetch_DataSet method's metadata by name, so the async request uses
            // that method's action and return type.
            this.InvokeAsync("BatchFetch_DataSet", new object[] {
                        IDs,
                        Language,
                        ContentType,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.BatchFetch_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the DataSet fetch outcome to BatchFetch_DataSetCompleted.
        /// </summary>
        private void OnBatchFetch_DataSetOperationCompleted(object arg) {
            // Skips raising when the event has no handlers.
            if ((this.BatchFetch_DataSetCompleted != null)) {
                // Reads the generic completion args produced by InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the four completion values into the typed args for this operation.
                this.BatchFetch_DataSetCompleted(this, new BatchFetch_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/StatisticsByPostcode", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public StatisticsResults StatisticsByPostcode(string Postcode, string AccountCode, string LicenseKey, string MachineId) {
            // Every statistics call takes one key string plus the three forwarded values, four
            // objects in all, in this order. An empty or null key is sent without any check.
            object[] results = this.Invoke("StatisticsByPostcode", new object[] {
                        Postcode,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns a StatisticsResults object rather than AddressResults. Index 0 is the only
            // slot in the response array.
            return ((StatisticsResults)(results[0]));
        }
        
        /// <remarks/>
        public void StatisticsByPostcodeAsync(string Postcode, string AccountCode, string LicenseKey, string MachineId) {
            // Null-state convenience overload for the postcode statistics request.
            this.StatisticsByPostcodeAsync(Postcode, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void StatisticsByPostcodeAsync(string Postcode, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // The postcode statistics operation keeps its own callback, built on the first async
            // call.
            if ((this.StatisticsByPostcodeOperationCompleted == null)) {
                // Binds OnStatisticsByPostcodeOperationCompleted as the target.
                this.StatisticsByPostcodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStatisticsByPostcodeOperationCompleted);
            }
            // Postcode is sent first, matching the parameter order of the blocking
            // StatisticsByPostcode method whose metadata this call reuses.
            this.InvokeAsync("StatisticsByPostcode", new object[] {
                        Postcode,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.StatisticsByPostcodeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers postcode statistics to StatisticsByPostcodeCompleted.
        /// </summary>
        private void OnStatisticsByPostcodeOperationCompleted(object arg) {
            // Without a subscriber the statistics are discarded.
            if ((this.StatisticsByPostcodeCompleted != null)) {
                // Unpacks results, error, cancellation and state from the framework's args.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the event with this proxy as the sender.
                this.StatisticsByPostcodeCompleted(this, new StatisticsByPostcodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/StatisticsByPostcode_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet StatisticsByPostcode_DataSet(string Postcode, string AccountCode, string LicenseKey, string MachineId) {
            // Asks the DataSet-returning action for the same postcode statistics that
            // StatisticsByPostcode returns as typed objects.
            object[] results = this.Invoke("StatisticsByPostcode_DataSet", new object[] {
                        Postcode,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // The DataSet is the sole response value.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void StatisticsByPostcode_DataSetAsync(string Postcode, string AccountCode, string LicenseKey, string MachineId) {
            // Delegates with a null userState.
            this.StatisticsByPostcode_DataSetAsync(Postcode, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void StatisticsByPostcode_DataSetAsync(string Postcode, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Own callback field for the DataSet form of postcode statistics, created lazily.
            if ((this.StatisticsByPostcode_DataSetOperationCompleted == null)) {
                // Targets the matching private handler below.
                this.StatisticsByPostcode_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStatisticsByPostcode_DataSetOperationCompleted);
            }
            // Four values in the same order as the blocking DataSet method above.
            this.InvokeAsync("StatisticsByPostcode_DataSet", new object[] {
                        Postcode,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.StatisticsByPostcode_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises StatisticsByPostcode_DataSetCompleted once the queued request ends.
        /// </summary>
        private void OnStatisticsByPostcode_DataSetOperationCompleted(object arg) {
            // Nothing happens when no one has subscribed.
            if ((this.StatisticsByPostcode_DataSetCompleted != null)) {
                // Casts the completion object handed over by InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes a failed or cancelled request through via Error and Cancelled instead of
                // throwing.
                this.StatisticsByPostcode_DataSetCompleted(this, new StatisticsByPostcode_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/StatisticsByOutcode", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public StatisticsResults StatisticsByOutcode(string Outcode, string AccountCode, string LicenseKey, string MachineId) {
            // Outcode takes the key slot. Otherwise the request has the same four-value shape as
            // the postcode statistics call.
            object[] results = this.Invoke("StatisticsByOutcode", new object[] {
                        Outcode,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Casts the single response value to StatisticsResults.
            return ((StatisticsResults)(results[0]));
        }
        
        /// <remarks/>
        public void StatisticsByOutcodeAsync(string Outcode, string AccountCode, string LicenseKey, string MachineId) {
            // Overload that omits userState and passes null.
            this.StatisticsByOutcodeAsync(Outcode, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void StatisticsByOutcodeAsync(string Outcode, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // StatisticsByOutcode gets its own callback field, created once per proxy.
            if ((this.StatisticsByOutcodeOperationCompleted == null)) {
                // Binds the outcode completion handler.
                this.StatisticsByOutcodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStatisticsByOutcodeOperationCompleted);
            }
            // Queues the outcode request under the blocking method's SOAP metadata.
            this.InvokeAsync("StatisticsByOutcode", new object[] {
                        Outcode,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.StatisticsByOutcodeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports outcode statistics to StatisticsByOutcodeCompleted subscribers.
        /// </summary>
        private void OnStatisticsByOutcodeOperationCompleted(object arg) {
            // Results are dropped when the event is empty.
            if ((this.StatisticsByOutcodeCompleted != null)) {
                // Reads the framework's completion data.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // userState returns unchanged so a subscriber can tell which outcode request
                // finished.
                this.StatisticsByOutcodeCompleted(this, new StatisticsByOutcodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/StatisticsByOutcode_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet StatisticsByOutcode_DataSet(string Outcode, string AccountCode, string LicenseKey, string MachineId) {
            // DataSet form of the outcode statistics, with the same four arguments in the same
            // order.
            object[] results = this.Invoke("StatisticsByOutcode_DataSet", new object[] {
                        Outcode,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns response slot 0 as a DataSet.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void StatisticsByOutcode_DataSetAsync(string Outcode, string AccountCode, string LicenseKey, string MachineId) {
            // Passes null as the state.
            this.StatisticsByOutcode_DataSetAsync(Outcode, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void StatisticsByOutcode_DataSetAsync(string Outcode, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Separate callback for the DataSet outcode variant, created on first use.
            if ((this.StatisticsByOutcode_DataSetOperationCompleted == null)) {
                // Points it at the matching private handler.
                this.StatisticsByOutcode_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStatisticsByOutcode_DataSetOperationCompleted);
            }
            // Starts the outcode DataSet request without waiting for it.
            this.InvokeAsync("StatisticsByOutcode_DataSet", new object[] {
                        Outcode,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.StatisticsByOutcode_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises StatisticsByOutcode_DataSetCompleted when the request ends.
        /// </summary>
        private void OnStatisticsByOutcode_DataSetOperationCompleted(object arg) {
            // Skipped when unsubscribed.
            if ((this.StatisticsByOutcode_DataSetCompleted != null)) {
                // Casts the completion argument.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome in the DataSet-specific args type.
                this.StatisticsByOutcode_DataSetCompleted(this, new StatisticsByOutcode_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/StatisticsBySector", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public StatisticsResults StatisticsBySector(string Sector, string AccountCode, string LicenseKey, string MachineId) {
            // Sector takes the key slot, followed by the three forwarded values.
            object[] results = this.Invoke("StatisticsBySector", new object[] {
                        Sector,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns the StatisticsResults held at index 0.
            return ((StatisticsResults)(results[0]));
        }
        
        /// <remarks/>
        public void StatisticsBySectorAsync(string Sector, string AccountCode, string LicenseKey, string MachineId) {
            // Null-state shortcut for the sector request.
            this.StatisticsBySectorAsync(Sector, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void StatisticsBySectorAsync(string Sector, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Sector statistics have their own callback, created the first time.
            if ((this.StatisticsBySectorOperationCompleted == null)) {
                // Targets OnStatisticsBySectorOperationCompleted.
                this.StatisticsBySectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStatisticsBySectorOperationCompleted);
            }
            // Sends the sector request asynchronously using the blocking method's action and
            // namespaces.
            this.InvokeAsync("StatisticsBySector", new object[] {
                        Sector,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.StatisticsBySectorOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the sector outcome to StatisticsBySectorCompleted.
        /// </summary>
        private void OnStatisticsBySectorOperationCompleted(object arg) {
            // Without subscribers the outcome is lost.
            if ((this.StatisticsBySectorCompleted != null)) {
                // Reads the generic completion args.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error is set instead of an exception being thrown when the remote call failed.
                this.StatisticsBySectorCompleted(this, new StatisticsBySectorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/StatisticsBySector_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet StatisticsBySector_DataSet(string Sector, string AccountCode, string LicenseKey, string MachineId) {
            // DataSet form of the sector statistics, with identical arguments.
            object[] results = this.Invoke("StatisticsBySector_DataSet", new object[] {
                        Sector,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Casts the only returned value to DataSet.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void StatisticsBySector_DataSetAsync(string Sector, string AccountCode, string LicenseKey, string MachineId) {
            // Supplies null for userState.
            this.StatisticsBySector_DataSetAsync(Sector, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void StatisticsBySector_DataSetAsync(string Sector, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Own lazily created callback for the sector DataSet variant.
            if ((this.StatisticsBySector_DataSetOperationCompleted == null)) {
                // Wires the delegate to the handler below.
                this.StatisticsBySector_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStatisticsBySector_DataSetOperationCompleted);
            }
            // Queues the request; completion is reported on the captured synchronization context.
            this.InvokeAsync("StatisticsBySector_DataSet", new object[] {
                        Sector,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.StatisticsBySector_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises StatisticsBySector_DataSetCompleted.
        /// </summary>
        private void OnStatisticsBySector_DataSetOperationCompleted(object arg) {
            // Does nothing if no handler is attached.
            if ((this.StatisticsBySector_DataSetCompleted != null)) {
                // Casts the framework completion object.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes all four completion values to subscribers.
                this.StatisticsBySector_DataSetCompleted(this, new StatisticsBySector_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/StatisticsByStreetKey", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public StatisticsResults StatisticsByStreetKey(string StreetKey, string AccountCode, string LicenseKey, string MachineId) {
            // StreetKey takes the key slot; it is passed as the string it is given.
            object[] results = this.Invoke("StatisticsByStreetKey", new object[] {
                        StreetKey,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns the cast StatisticsResults from slot 0.
            return ((StatisticsResults)(results[0]));
        }
        
        /// <remarks/>
        public void StatisticsByStreetKeyAsync(string StreetKey, string AccountCode, string LicenseKey, string MachineId) {
            // Forwards with null state.
            this.StatisticsByStreetKeyAsync(StreetKey, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void StatisticsByStreetKeyAsync(string StreetKey, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Street-key statistics keep a dedicated callback, created on the first call.
            if ((this.StatisticsByStreetKeyOperationCompleted == null)) {
                // Binds OnStatisticsByStreetKeyOperationCompleted.
                this.StatisticsByStreetKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStatisticsByStreetKeyOperationCompleted);
            }
            // Queues the street-key request with the blocking method's metadata.
            this.InvokeAsync("StatisticsByStreetKey", new object[] {
                        StreetKey,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.StatisticsByStreetKeyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports street-key statistics to StatisticsByStreetKeyCompleted.
        /// </summary>
        private void OnStatisticsByStreetKeyOperationCompleted(object arg) {
            // Drops the result when unsubscribed.
            if ((this.StatisticsByStreetKeyCompleted != null)) {
                // Unpacks the completion data.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the typed event with this proxy as sender.
                this.StatisticsByStreetKeyCompleted(this, new StatisticsByStreetKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/StatisticsByStreetKey_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet StatisticsByStreetKey_DataSet(string StreetKey, string AccountCode, string LicenseKey, string MachineId) {
            // DataSet form of the street-key statistics, taking the same four values.
            object[] results = this.Invoke("StatisticsByStreetKey_DataSet", new object[] {
                        StreetKey,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Casts the sole response value to DataSet.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void StatisticsByStreetKey_DataSetAsync(string StreetKey, string AccountCode, string LicenseKey, string MachineId) {
            // Passes null as userState.
            this.StatisticsByStreetKey_DataSetAsync(StreetKey, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void StatisticsByStreetKey_DataSetAsync(string StreetKey, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Dedicated callback for the street-key DataSet variant, created lazily.
            if ((this.StatisticsByStreetKey_DataSetOperationCompleted == null)) {
                // Targets the handler that follows.
                this.StatisticsByStreetKey_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStatisticsByStreetKey_DataSetOperationCompleted);
            }
            // Starts the request and returns immediately.
            this.InvokeAsync("StatisticsByStreetKey_DataSet", new object[] {
                        StreetKey,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.StatisticsByStreetKey_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises StatisticsByStreetKey_DataSetCompleted on completion.
        /// </summary>
        private void OnStatisticsByStreetKey_DataSetOperationCompleted(object arg) {
            // Nothing is raised without subscribers.
            if ((this.StatisticsByStreetKey_DataSetCompleted != null)) {
                // Casts the completion argument from InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds the typed args from results, error, cancellation and state.
                this.StatisticsByStreetKey_DataSetCompleted(this, new StatisticsByStreetKey_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/NearestOutcodes", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NearestResults NearestOutcodes(int Easting, int Northing, double Latitude, double Longitude, enDatum Datum, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId) {
            // All ten arguments are always sent, including both the Easting/Northing pair and the
            // Latitude/Longitude pair along with Datum. The client neither chooses between the
            // pairs nor bounds Radius or Items, so every slot reaches the service exactly as
            // passed. The ints and doubles are boxed into the object array in parameter order.
            object[] results = this.Invoke("NearestOutcodes", new object[] {
                        Easting,
                        Northing,
                        Latitude,
                        Longitude,
                        Datum,
                        Radius,
                        Items,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns the NearestResults held at index 0 of the response.
            return ((NearestResults)(results[0]));
        }
        
        /// <remarks/>
        public void NearestOutcodesAsync(int Easting, int Northing, double Latitude, double Longitude, enDatum Datum, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId) {
            // Null-state overload that forwards all ten search arguments.
            this.NearestOutcodesAsync(Easting, Northing, Latitude, Longitude, Datum, Radius, Items, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void NearestOutcodesAsync(int Easting, int Northing, double Latitude, double Longitude, enDatum Datum, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Nearest-outcode search keeps its own callback, built on the first async call.
            if ((this.NearestOutcodesOperationCompleted == null)) {
                // Binds OnNearestOutcodesOperationCompleted.
                this.NearestOutcodesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNearestOutcodesOperationCompleted);
            }
            // The ten values must stay in the same order as the blocking NearestOutcodes
            // signature, because they are matched positionally against that method's parameters.
            this.InvokeAsync("NearestOutcodes", new object[] {
                        Easting,
                        Northing,
                        Latitude,
                        Longitude,
                        Datum,
                        Radius,
                        Items,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.NearestOutcodesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the search outcome to NearestOutcodesCompleted subscribers.
        /// </summary>
        private void OnNearestOutcodesOperationCompleted(object arg) {
            // The search result is discarded when no one listens.
            if ((this.NearestOutcodesCompleted != null)) {
                // Casts the completion object supplied by InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // userState is returned as given, so overlapping searches can be matched to their
                // coordinates.
                this.NearestOutcodesCompleted(this, new NearestOutcodesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/NearestOutcodes_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet NearestOutcodes_DataSet(int Easting, int Northing, double Latitude, double Longitude, enDatum Datum, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId) {
            // DataSet form of the nearest-outcode search, with the same ten positional arguments
            // sent to a separate action.
            object[] results = this.Invoke("NearestOutcodes_DataSet", new object[] {
                        Easting,
                        Northing,
                        Latitude,
                        Longitude,
                        Datum,
                        Radius,
                        Items,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Casts the single returned value to DataSet.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void NearestOutcodes_DataSetAsync(int Easting, int Northing, double Latitude, double Longitude, enDatum Datum, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId) {
            // Passes null as userState to the eleven-argument overload of the DataSet search.
            this.NearestOutcodes_DataSetAsync(Easting, Northing, Latitude, Longitude, Datum, Radius, Items, AccountCode, LicenseKey, MachineId, null);
        }
    }
    
}
