/*
 * Wraps a set of remote address-lookup operations as SOAP calls, each offered in a blocking form
 * and an event-based asynchronous form. A blocking method packs its arguments into an object array
 * in wire order, passes it with the operation's name to the inherited Invoke, and casts the first
 * returned element to the declared result type. An Async method lazily creates and caches one
 * SendOrPostCallback per operation, then queues the same argument array through InvokeAsync. When
 * the reply arrives, the matching private handler wraps the raw results, error, cancellation flag
 * and caller state in a typed event-args object and raises that operation's Completed event if
 * anyone has subscribed.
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByStreetFiltered_Dataset", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ByStreetFiltered_Dataset(string Street, string Town, string Building, string AccountCode, string LicenseKey, string MachineId) {
            // Invoke finds the operation by this string, which must match the C# method name
            // exactly, and serializes the array elements positionally against that method's
            // parameter list. The array order therefore has to follow the signature: swapping
            // Street and Town would send each value under the other element name. A SOAP fault or
            // transport failure surfaces here as a thrown exception, not as a return value.
            object[] results = this.Invoke("ByStreetFiltered_Dataset", new object[] {
                        Street,
                        Town,
                        Building,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // results holds the deserialized response values, and index 0 is the operation's
            // return value. A null reply passes through the cast as null, while an object of any
            // other type throws InvalidCastException.
            return ((System.Data.DataSet)(results[0]));
        }

        /// <remarks/>
        public void ByStreetFiltered_DatasetAsync(string Street, string Town, string Building, string AccountCode, string LicenseKey, string MachineId) {
            // Passes a null userState, so the Completed handler sees null in UserState. Every call
            // through this overload carries that same null state, so overlapping calls cannot be
            // told apart in the event; use the userState overload when several requests may be in
            // flight.
            this.ByStreetFiltered_DatasetAsync(Street, Town, Building, AccountCode, LicenseKey, MachineId, null);
        }

        /// <remarks/>
        public void ByStreetFiltered_DatasetAsync(string Street, string Town, string Building, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // The callback delegate is created on first use and cached in this field, so later
            // calls of this operation reuse one delegate instead of allocating a new one per
            // request.
            if ((this.ByStreetFiltered_DatasetOperationCompleted == null)) {
                // Binds to the private handler below, which the base class posts back through the
                // synchronization context captured when InvokeAsync was called.
                this.ByStreetFiltered_DatasetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByStreetFiltered_DatasetOperationCompleted);
            }
            // Queues the request and returns without waiting, using the same argument order as the
            // blocking call. A SOAP fault is not thrown from here; it arrives later in the event
            // args' Error.
            this.InvokeAsync("ByStreetFiltered_Dataset", new object[] {
                        Street,
                        Town,
                        Building,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByStreetFiltered_DatasetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the posted callback fires; arg is the InvokeCompletedEventArgs the base class
        /// built for this one request.
        /// </summary>
        private void OnByStreetFiltered_DatasetOperationCompleted(object arg) {
            // With no subscriber the outcome is dropped silently, including any error, so callers
            // must attach to the Completed event before starting an Async call if they want its
            // result.
            if ((this.ByStreetFiltered_DatasetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the raw Results array, Error, Cancelled flag and UserState into the
                // operation-specific args and raises the event with this client as sender. The
                // args are built even when Error is set, so a handler checks Error and Cancelled
                // before reading results.
                this.ByStreetFiltered_DatasetCompleted(this, new ByStreetFiltered_DatasetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByStreet_Combined", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CombinedResults ByStreet_Combined(string Street, string Town, bool Fuzzy, string AccountCode, string LicenseKey, string MachineId, enLanguage Language, enContentType ContentType) {
            // Eight values in wire order: Street, Town, the Fuzzy flag, the three account fields,
            // then Language and ContentType. The XML serializer writes the two enums as text from
            // their members, not as numbers.
            object[] results = this.Invoke("ByStreet_Combined", new object[] {
                        Street,
                        Town,
                        Fuzzy,
                        AccountCode,
                        LicenseKey,
                        MachineId,
                        Language,
                        ContentType});
            // Returns the service's CombinedResults object; a null first element yields null here.
            return ((CombinedResults)(results[0]));
        }

        /// <remarks/>
        public void ByStreet_CombinedAsync(string Street, string Town, bool Fuzzy, string AccountCode, string LicenseKey, string MachineId, enLanguage Language, enContentType ContentType) {
            // Forwards with a null userState, like the other short overloads in this client.
            this.ByStreet_CombinedAsync(Street, Town, Fuzzy, AccountCode, LicenseKey, MachineId, Language, ContentType, null);
        }

        /// <remarks/>
        public void ByStreet_CombinedAsync(string Street, string Town, bool Fuzzy, string AccountCode, string LicenseKey, string MachineId, enLanguage Language, enContentType ContentType, object userState) {
            // Each operation keeps its own callback field, so a completion is routed only to its
            // own handler and event and never to another operation's.
            if ((this.ByStreet_CombinedOperationCompleted == null)) {
                this.ByStreet_CombinedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByStreet_CombinedOperationCompleted);
            }
            // The base class tracks the pending call by userState, and passing that same object to
            // CancelAsync cancels it; the handler then sees Cancelled set.
            this.InvokeAsync("ByStreet_Combined", new object[] {
                        Street,
                        Town,
                        Fuzzy,
                        AccountCode,
                        LicenseKey,
                        MachineId,
                        Language,
                        ContentType}, this.ByStreet_CombinedOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for ByStreet_Combined, reached only through the callback cached
        /// above.
        /// </summary>
        private void OnByStreet_CombinedOperationCompleted(object arg) {
            if ((this.ByStreet_CombinedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises ByStreet_CombinedCompleted with the untouched Results array, so the typed
                // args read the CombinedResults from the same position the blocking call uses.
                this.ByStreet_CombinedCompleted(this, new ByStreet_CombinedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByBuilding", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InterimResults ByBuilding(string Building, string Town, bool JustBuildings, string AccountCode, string LicenseKey, string MachineId) {
            // Order here is Building, Town, JustBuildings. ByBuilding_Dataset sends Town and
            // JustBuildings in the opposite order, so code that builds calls for both must not
            // assume a shared position.
            object[] results = this.Invoke("ByBuilding", new object[] {
                        Building,
                        Town,
                        JustBuildings,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns InterimResults, the same type the street-key, locality-key, location and
            // free-text lookups return.
            return ((InterimResults)(results[0]));
        }

        /// <remarks/>
        public void ByBuildingAsync(string Building, string Town, bool JustBuildings, string AccountCode, string LicenseKey, string MachineId) {
            // Null userState overload; concurrent ByBuilding requests made through it share one
            // state value.
            this.ByBuildingAsync(Building, Town, JustBuildings, AccountCode, LicenseKey, MachineId, null);
        }

        /// <remarks/>
        public void ByBuildingAsync(string Building, string Town, bool JustBuildings, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Lazily creates the ByBuilding callback so repeated asynchronous lookups share one
            // delegate.
            if ((this.ByBuildingOperationCompleted == null)) {
                this.ByBuildingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByBuildingOperationCompleted);
            }
            // Queues the request with JustBuildings third, matching the blocking ByBuilding
            // signature.
            this.InvokeAsync("ByBuilding", new object[] {
                        Building,
                        Town,
                        JustBuildings,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByBuildingOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for ByBuilding; ignores the outcome when nobody subscribes.
        /// </summary>
        private void OnByBuildingOperationCompleted(object arg) {
            if ((this.ByBuildingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the base-class results in ByBuildingCompletedEventArgs and raises the
                // event with this client as sender.
                this.ByBuildingCompleted(this, new ByBuildingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByBuilding_Dataset", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ByBuilding_Dataset(string Building, bool JustBuildings, string Town, string AccountCode, string LicenseKey, string MachineId) {
            // JustBuildings comes before Town here, matching this method's own parameter list: a
            // call such as ("Flat 1", true, "Leeds", ...) puts true in the second slot, whereas
            // ByBuilding expects the town second.
            object[] results = this.Invoke("ByBuilding_Dataset", new object[] {
                        Building,
                        JustBuildings,
                        Town,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // The reply is deserialized into a DataSet, so callers read rows by table and column
            // name instead of typed properties.
            return ((System.Data.DataSet)(results[0]));
        }

        /// <remarks/>
        public void ByBuilding_DatasetAsync(string Building, bool JustBuildings, string Town, string AccountCode, string LicenseKey, string MachineId) {
            // Argument order follows this method's signature, with JustBuildings second, when
            // forwarding to the userState overload.
            this.ByBuilding_DatasetAsync(Building, JustBuildings, Town, AccountCode, LicenseKey, MachineId, null);
        }

        /// <remarks/>
        public void ByBuilding_DatasetAsync(string Building, bool JustBuildings, string Town, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Cached callback for ByBuilding_Dataset, kept apart from the ByBuilding callback so
            // the two operations complete independently.
            if ((this.ByBuilding_DatasetOperationCompleted == null)) {
                this.ByBuilding_DatasetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByBuilding_DatasetOperationCompleted);
            }
            // Same order as the blocking call; a change to one array without the other would make
            // the two forms send different requests for the same arguments.
            this.InvokeAsync("ByBuilding_Dataset", new object[] {
                        Building,
                        JustBuildings,
                        Town,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByBuilding_DatasetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the InvokeCompletedEventArgs produced for ByBuilding_Dataset.
        /// </summary>
        private void OnByBuilding_DatasetOperationCompleted(object arg) {
            if ((this.ByBuilding_DatasetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises ByBuilding_DatasetCompleted; the DataSet stays inside the Results array
                // until the typed args are read.
                this.ByBuilding_DatasetCompleted(this, new ByBuilding_DatasetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByBuilding_Combined", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CombinedResults ByBuilding_Combined(string Building, string Town, bool JustBuildings, string AccountCode, string LicenseKey, string MachineId, enLanguage Language, enContentType ContentType) {
            // Same leading order as ByBuilding, with Town before JustBuildings, plus the Language
            // and ContentType enums at the end.
            object[] results = this.Invoke("ByBuilding_Combined", new object[] {
                        Building,
                        Town,
                        JustBuildings,
                        AccountCode,
                        LicenseKey,
                        MachineId,
                        Language,
                        ContentType});
            // Gives back CombinedResults, the type shared with the street and street-key combined
            // lookups.
            return ((CombinedResults)(results[0]));
        }

        /// <remarks/>
        public void ByBuilding_CombinedAsync(string Building, string Town, bool JustBuildings, string AccountCode, string LicenseKey, string MachineId, enLanguage Language, enContentType ContentType) {
            // Null-state overload for the combined building lookup.
            this.ByBuilding_CombinedAsync(Building, Town, JustBuildings, AccountCode, LicenseKey, MachineId, Language, ContentType, null);
        }

        /// <remarks/>
        public void ByBuilding_CombinedAsync(string Building, string Town, bool JustBuildings, string AccountCode, string LicenseKey, string MachineId, enLanguage Language, enContentType ContentType, object userState) {
            // First call creates the callback, and every later ByBuilding_Combined call reuses it.
            if ((this.ByBuilding_CombinedOperationCompleted == null)) {
                this.ByBuilding_CombinedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByBuilding_CombinedOperationCompleted);
            }
            // Queues eight values; the two enums must stay last to match the signature that Invoke
            // reads parameter mappings from.
            this.InvokeAsync("ByBuilding_Combined", new object[] {
                        Building,
                        Town,
                        JustBuildings,
                        AccountCode,
                        LicenseKey,
                        MachineId,
                        Language,
                        ContentType}, this.ByBuilding_CombinedOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for ByBuilding_Combined.
        /// </summary>
        private void OnByBuilding_CombinedOperationCompleted(object arg) {
            if ((this.ByBuilding_CombinedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the event even when the call failed or was cancelled, with the details in
                // Error and Cancelled.
                this.ByBuilding_CombinedCompleted(this, new ByBuilding_CombinedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByStreetKey", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InterimResults ByStreetKey(string StreetKey, string AccountCode, string LicenseKey, string MachineId) {
            // Takes only a key plus the three account fields. The key is passed through without
            // any check here, so an empty or null key goes to the service as given.
            object[] results = this.Invoke("ByStreetKey", new object[] {
                        StreetKey,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns InterimResults, so a key-based lookup yields the same shape as a building
            // search.
            return ((InterimResults)(results[0]));
        }

        /// <remarks/>
        public void ByStreetKeyAsync(string StreetKey, string AccountCode, string LicenseKey, string MachineId) {
            // Supplies null as userState for the key lookup.
            this.ByStreetKeyAsync(StreetKey, AccountCode, LicenseKey, MachineId, null);
        }

        /// <remarks/>
        public void ByStreetKeyAsync(string StreetKey, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Creates the ByStreetKey callback once and keeps it for the client's lifetime.
            if ((this.ByStreetKeyOperationCompleted == null)) {
                this.ByStreetKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByStreetKeyOperationCompleted);
            }
            // Four-value array in the same order as the blocking ByStreetKey.
            this.InvokeAsync("ByStreetKey", new object[] {
                        StreetKey,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByStreetKeyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handler posted back when ByStreetKey finishes.
        /// </summary>
        private void OnByStreetKeyOperationCompleted(object arg) {
            if ((this.ByStreetKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds ByStreetKeyCompletedEventArgs from the base-class args and raises the
                // event.
                this.ByStreetKeyCompleted(this, new ByStreetKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByStreetKey_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ByStreetKey_DataSet(string StreetKey, string AccountCode, string LicenseKey, string MachineId) {
            // This operation name spells DataSet with a capital S, unlike ByStreetFiltered_Dataset
            // and ByBuilding_Dataset. The string has to match the method name character for
            // character, including case, or Invoke cannot find it.
            object[] results = this.Invoke("ByStreetKey_DataSet", new object[] {
                        StreetKey,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Same cast pattern as the other DataSet variants; a null reply is returned as null.
            return ((System.Data.DataSet)(results[0]));
        }

        /// <remarks/>
        public void ByStreetKey_DataSetAsync(string StreetKey, string AccountCode, string LicenseKey, string MachineId) {
            // Null-state overload; note the capital S in the target method name.
            this.ByStreetKey_DataSetAsync(StreetKey, AccountCode, LicenseKey, MachineId, null);
        }

        /// <remarks/>
        public void ByStreetKey_DataSetAsync(string StreetKey, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Cached callback for the DataSet form of the street-key lookup.
            if ((this.ByStreetKey_DataSetOperationCompleted == null)) {
                this.ByStreetKey_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByStreetKey_DataSetOperationCompleted);
            }
            // InvokeAsync uses the same capitalised name string as the blocking call.
            this.InvokeAsync("ByStreetKey_DataSet", new object[] {
                        StreetKey,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByStreetKey_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handler for ByStreetKey_DataSet completions.
        /// </summary>
        private void OnByStreetKey_DataSetOperationCompleted(object arg) {
            if ((this.ByStreetKey_DataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises ByStreetKey_DataSetCompleted with the raw results, error, cancellation
                // flag and state.
                this.ByStreetKey_DataSetCompleted(this, new ByStreetKey_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByStreetKey_Combined", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CombinedResults ByStreetKey_Combined(string StreetKey, string AccountCode, string LicenseKey, string MachineId, enLanguage Language, enContentType ContentType) {
            // Six values: the key, the three account fields, then Language and ContentType, in
            // that order.
            object[] results = this.Invoke("ByStreetKey_Combined", new object[] {
                        StreetKey,
                        AccountCode,
                        LicenseKey,
                        MachineId,
                        Language,
                        ContentType});
            // Returns CombinedResults for a street key.
            return ((CombinedResults)(results[0]));
        }

        /// <remarks/>
        public void ByStreetKey_CombinedAsync(string StreetKey, string AccountCode, string LicenseKey, string MachineId, enLanguage Language, enContentType ContentType) {
            // Forwards with null userState, keeping the enum order of the blocking call.
            this.ByStreetKey_CombinedAsync(StreetKey, AccountCode, LicenseKey, MachineId, Language, ContentType, null);
        }

        /// <remarks/>
        public void ByStreetKey_CombinedAsync(string StreetKey, string AccountCode, string LicenseKey, string MachineId, enLanguage Language, enContentType ContentType, object userState) {
            // One callback per operation; this field serves only ByStreetKey_Combined.
            if ((this.ByStreetKey_CombinedOperationCompleted == null)) {
                this.ByStreetKey_CombinedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByStreetKey_CombinedOperationCompleted);
            }
            // Queues the combined key lookup; reordering the trailing enums would break the match
            // with the signature.
            this.InvokeAsync("ByStreetKey_Combined", new object[] {
                        StreetKey,
                        AccountCode,
                        LicenseKey,
                        MachineId,
                        Language,
                        ContentType}, this.ByStreetKey_CombinedOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for ByStreetKey_Combined.
        /// </summary>
        private void OnByStreetKey_CombinedOperationCompleted(object arg) {
            if ((this.ByStreetKey_CombinedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the typed event, passing the Results array through unchanged.
                this.ByStreetKey_CombinedCompleted(this, new ByStreetKey_CombinedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByLocalityKey", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InterimResults ByLocalityKey(string LocalityKey, string AccountCode, string LicenseKey, string MachineId) {
            // Same four-value shape as ByStreetKey, but sends a locality key under the LocalityKey
            // element.
            object[] results = this.Invoke("ByLocalityKey", new object[] {
                        LocalityKey,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Result type is InterimResults, as with the other key lookups.
            return ((InterimResults)(results[0]));
        }

        /// <remarks/>
        public void ByLocalityKeyAsync(string LocalityKey, string AccountCode, string LicenseKey, string MachineId) {
            // Null-state overload for the locality-key lookup.
            this.ByLocalityKeyAsync(LocalityKey, AccountCode, LicenseKey, MachineId, null);
        }

        /// <remarks/>
        public void ByLocalityKeyAsync(string LocalityKey, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Lazily creates the locality-key callback.
            if ((this.ByLocalityKeyOperationCompleted == null)) {
                this.ByLocalityKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByLocalityKeyOperationCompleted);
            }
            // Queues the request; its outcome reaches only ByLocalityKeyCompleted subscribers.
            this.InvokeAsync("ByLocalityKey", new object[] {
                        LocalityKey,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByLocalityKeyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handler for ByLocalityKey completions.
        /// </summary>
        private void OnByLocalityKeyOperationCompleted(object arg) {
            if ((this.ByLocalityKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps and raises; a missing subscriber means the reply is discarded.
                this.ByLocalityKeyCompleted(this, new ByLocalityKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByLocalityKey_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ByLocalityKey_DataSet(string LocalityKey, string AccountCode, string LicenseKey, string MachineId) {
            // Capital S again in DataSet, matching this method's name rather than the _Dataset
            // spelling used earlier.
            object[] results = this.Invoke("ByLocalityKey_DataSet", new object[] {
                        LocalityKey,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns the DataSet form of the locality-key lookup.
            return ((System.Data.DataSet)(results[0]));
        }

        /// <remarks/>
        public void ByLocalityKey_DataSetAsync(string LocalityKey, string AccountCode, string LicenseKey, string MachineId) {
            // Supplies null userState to the full overload.
            this.ByLocalityKey_DataSetAsync(LocalityKey, AccountCode, LicenseKey, MachineId, null);
        }

        /// <remarks/>
        public void ByLocalityKey_DataSetAsync(string LocalityKey, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Cached callback for ByLocalityKey_DataSet.
            if ((this.ByLocalityKey_DataSetOperationCompleted == null)) {
                this.ByLocalityKey_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByLocalityKey_DataSetOperationCompleted);
            }
            // Same name string and argument order as the blocking call.
            this.InvokeAsync("ByLocalityKey_DataSet", new object[] {
                        LocalityKey,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByLocalityKey_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the locality-key DataSet call.
        /// </summary>
        private void OnByLocalityKey_DataSetOperationCompleted(object arg) {
            if ((this.ByLocalityKey_DataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises ByLocality_Key_DataSetCompleted with the data from the base-class args.
                this.ByLocalityKey_DataSetCompleted(this, new ByLocalityKey_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByLocation", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InterimResults ByLocation(string Location, string AccountCode, string LicenseKey, string MachineId) {
            // A single Location string plus the account fields; nothing here parses or checks its
            // format.
            object[] results = this.Invoke("ByLocation", new object[] {
                        Location,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns InterimResults, like the other single-value searches.
            return ((InterimResults)(results[0]));
        }

        /// <remarks/>
        public void ByLocationAsync(string Location, string AccountCode, string LicenseKey, string MachineId) {
            // Null-state overload for ByLocation.
            this.ByLocationAsync(Location, AccountCode, LicenseKey, MachineId, null);
        }

        /// <remarks/>
        public void ByLocationAsync(string Location, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Creates the ByLocation callback on first asynchronous use.
            if ((this.ByLocationOperationCompleted == null)) {
                this.ByLocationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByLocationOperationCompleted);
            }
            // Queues the location search with the same four values as the blocking call.
            this.InvokeAsync("ByLocation", new object[] {
                        Location,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByLocationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handler posted back for ByLocation.
        /// </summary>
        private void OnByLocationOperationCompleted(object arg) {
            if ((this.ByLocationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises ByLocationCompleted with results, error, cancellation flag and state.
                this.ByLocationCompleted(this, new ByLocationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByLocation_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ByLocation_DataSet(string Location, string AccountCode, string LicenseKey, string MachineId) {
            // DataSet variant of the location search; the name uses the capital-S spelling.
            object[] results = this.Invoke("ByLocation_DataSet", new object[] {
                        Location,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Hands back the deserialized DataSet or null.
            return ((System.Data.DataSet)(results[0]));
        }

        /// <remarks/>
        public void ByLocation_DataSetAsync(string Location, string AccountCode, string LicenseKey, string MachineId) {
            // Forwards with null userState.
            this.ByLocation_DataSetAsync(Location, AccountCode, LicenseKey, MachineId, null);
        }

        /// <remarks/>
        public void ByLocation_DataSetAsync(string Location, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Separate cached callback for ByLocation_DataSet.
            if ((this.ByLocation_DataSetOperationCompleted == null)) {
                this.ByLocation_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByLocation_DataSetOperationCompleted);
            }
            // Queues the request under the exact capital-S name string.
            this.InvokeAsync("ByLocation_DataSet", new object[] {
                        Location,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByLocation_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handler for ByLocation_DataSet completions.
        /// </summary>
        private void OnByLocation_DataSetOperationCompleted(object arg) {
            if ((this.ByLocation_DataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds and raises the DataSet-specific completion args.
                this.ByLocation_DataSetCompleted(this, new ByLocation_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/Location", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LocationResults Location(string Id, string AccountCode, string LicenseKey, string MachineId) {
            // The request value is named Id here, and the reply is a LocationResults rather than
            // InterimResults, so callers use a different result type than for the searches above.
            object[] results = this.Invoke("Location", new object[] {
                        Id,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Casts the first response value to LocationResults; any other type throws
            // InvalidCastException.
            return ((LocationResults)(results[0]));
        }

        /// <remarks/>
        public void LocationAsync(string Id, string AccountCode, string LicenseKey, string MachineId) {
            // Null-state overload for Location.
            this.LocationAsync(Id, AccountCode, LicenseKey, MachineId, null);
        }

        /// <remarks/>
        public void LocationAsync(string Id, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Lazily creates the Location callback.
            if ((this.LocationOperationCompleted == null)) {
                this.LocationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLocationOperationCompleted);
            }
            // Queues the Id lookup with the account fields in signature order.
            this.InvokeAsync("Location", new object[] {
                        Id,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.LocationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for Location.
        /// </summary>
        private void OnLocationOperationCompleted(object arg) {
            if ((this.LocationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises LocationCompleted with the base-class results wrapped in
                // LocationCompletedEventArgs.
                this.LocationCompleted(this, new LocationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/Location_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet Location_DataSet(string Id, string AccountCode, string LicenseKey, string MachineId) {
            // DataSet form of the Id lookup, again with the capital-S name.
            object[] results = this.Invoke("Location_DataSet", new object[] {
                        Id,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns the DataSet for the given Id, or null if the reply carries none.
            return ((System.Data.DataSet)(results[0]));
        }

        /// <remarks/>
        public void Location_DataSetAsync(string Id, string AccountCode, string LicenseKey, string MachineId) {
            // Supplies a null userState to the full overload.
            this.Location_DataSetAsync(Id, AccountCode, LicenseKey, MachineId, null);
        }

        /// <remarks/>
        public void Location_DataSetAsync(string Id, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Cached callback for Location_DataSet.
            if ((this.Location_DataSetOperationCompleted == null)) {
                this.Location_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLocation_DataSetOperationCompleted);
            }
            // Queues the request; the name string must stay identical to the blocking method's
            // name.
            this.InvokeAsync("Location_DataSet", new object[] {
                        Id,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.Location_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handler for Location_DataSet completions.
        /// </summary>
        private void OnLocation_DataSetOperationCompleted(object arg) {
            if ((this.Location_DataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises Location_DataSetCompleted with the wrapped outcome.
                this.Location_DataSetCompleted(this, new Location_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByFreeText", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InterimResults ByFreeText(string FreeText, string AccountCode, string LicenseKey, string MachineId) {
            // Sends the whole free-text query as one string; any splitting or parsing happens on
            // the service side, not here.
            object[] results = this.Invoke("ByFreeText", new object[] {
                        FreeText,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns InterimResults, the same type as the structured building and key searches.
            return ((InterimResults)(results[0]));
        }

        /// <remarks/>
        public void ByFreeTextAsync(string FreeText, string AccountCode, string LicenseKey, string MachineId) {
            // Null-state overload for the free-text search.
            this.ByFreeTextAsync(FreeText, AccountCode, LicenseKey, MachineId, null);
        }

        /// <remarks/>
        public void ByFreeTextAsync(string FreeText, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Creates the ByFreeText callback once and reuses it for later calls.
            if ((this.ByFreeTextOperationCompleted == null)) {
                this.ByFreeTextOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByFreeTextOperationCompleted);
            }
            // Queues the free-text request with the account fields after the query.
            this.InvokeAsync("ByFreeText", new object[] {
                        FreeText,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByFreeTextOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for ByFreeText, the last operation in this client.
        /// </summary>
        private void OnByFreeTextOperationCompleted(object arg) {
            if ((this.ByFreeTextCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises ByFreeTextCompleted with the raw results, error, cancellation flag and
                // caller state.
                this.ByFreeTextCompleted(this, new ByFreeTextCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
