#pragma warning disable 1591

namespace norteNia.PostcodeAWIntegration.uk.co.postcodeanywhere.services {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Data;
    
    
    public partial class LookupUK : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The attribute fixes the SOAP action and the request and response namespaces. Literal use
        /// with the Wrapped style sends the four parameters as child elements of a wrapper element
        /// named after the operation. The C# parameter names and their order are therefore part of
        /// the wire format, and renaming one changes the request the server receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByPostcode_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ByPostcode_DataSet(string Postcode, string AccountCode, string LicenseKey, string MachineId) {
            // Invoke finds this method's SOAP metadata by the name string, serializes the array
            // against that signature and blocks until the response arrives. Values are matched to
            // elements by position, not by name: swapping Postcode and AccountCode here would send
            // each in the other's element with no error. A SOAP fault returned by the server comes
            // back from Invoke as a thrown exception, not as a return value.
            object[] results = this.Invoke("ByPostcode_DataSet", new object[] {
                        Postcode,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Element zero of the result array holds the deserialized return value, and this
            // operation has no out parameters to follow it. If the response carries no DataSet,
            // the cast yields null instead of throwing, so callers should check before reading its
            // tables.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Starts the call with a null user state. Several calls made this way cannot be told apart
        /// by state when ByPostcode_DataSetCompleted fires, so their results can only be matched by
        /// their contents.
        /// </summary>
        public void ByPostcode_DataSetAsync(string Postcode, string AccountCode, string LicenseKey, string MachineId) {
            this.ByPostcode_DataSetAsync(Postcode, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <summary>
        /// Starts the same wire operation without blocking and returns at once; the outcome arrives
        /// through ByPostcode_DataSetCompleted, not as a return value. userState comes back
        /// unchanged in the event args, and the base class also uses it as the key for that call,
        /// for example in CancelAsync(userState). A non-null state should therefore be unique among
        /// the calls still running on this instance.
        /// </summary>
        public void ByPostcode_DataSetAsync(string Postcode, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // The callback delegate is built on the first async call and kept in the field, so
            // every later call of this operation hands the base class the same instance.
            if ((this.ByPostcode_DataSetOperationCompleted == null)) {
                this.ByPostcode_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByPostcode_DataSetOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context and later posts the
            // callback through it, so in a UI application the completion handler runs on the
            // thread that started the call. Transport and server errors do not throw here; they
            // arrive inside the completion args.
            this.InvokeAsync("ByPostcode_DataSet", new object[] {
                        Postcode,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByPostcode_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the call ends. The cast expects the InvokeCompletedEventArgs the base class
        /// passes, which carries the results array, any exception, the cancelled flag and the user
        /// state, and all four are handed to ByPostcode_DataSetCompletedEventArgs.
        /// </summary>
        private void OnByPostcode_DataSetOperationCompleted(object arg) {
            // With no subscriber, the outcome, including any error, goes nowhere. Handlers
            // therefore need to be attached before the call can complete.
            if ((this.ByPostcode_DataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ByPostcode_DataSetCompleted(this, new ByPostcode_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Uses the same binding as the DataSet lookup but adds two enum parameters, Language and
        /// ContentType. Under literal encoding the XML serializer writes an enum value as its
        /// member name unless the enum type maps it otherwise, so renaming a member of enLanguage
        /// or enContentType can change what the server receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByPostcode_Combined", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CombinedResults ByPostcode_Combined(string Postcode, string AccountCode, string LicenseKey, string MachineId, enLanguage Language, enContentType ContentType) {
            // The six values follow the signature order. The enums are boxed into the object
            // array, but they are serialized from their declared type, not as the numbers behind
            // them.
            object[] results = this.Invoke("ByPostcode_Combined", new object[] {
                        Postcode,
                        AccountCode,
                        LicenseKey,
                        MachineId,
                        Language,
                        ContentType});
            // The response is deserialized into CombinedResults, the return type declared above.
            // If the server's elements no longer match that type, unknown elements are ignored and
            // missing ones stay unset, so the mismatch shows up as absent data here rather than at
            // compile time.
            return ((CombinedResults)(results[0]));
        }
        
        /// <summary>
        /// Delegates to the full overload with a null user state.
        /// </summary>
        public void ByPostcode_CombinedAsync(string Postcode, string AccountCode, string LicenseKey, string MachineId, enLanguage Language, enContentType ContentType) {
            this.ByPostcode_CombinedAsync(Postcode, AccountCode, LicenseKey, MachineId, Language, ContentType, null);
        }
        
        /// <summary>
        /// Each operation owns its own callback field and Completed event. A running
        /// ByPostcode_Combined call therefore never raises ByPostcode_DataSetCompleted, even though
        /// both run on the same client instance.
        /// </summary>
        public void ByPostcode_CombinedAsync(string Postcode, string AccountCode, string LicenseKey, string MachineId, enLanguage Language, enContentType ContentType, object userState) {
            // Lazily creates the delegate that routes completion to
            // OnByPostcode_CombinedOperationCompleted.
            if ((this.ByPostcode_CombinedOperationCompleted == null)) {
                this.ByPostcode_CombinedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByPostcode_CombinedOperationCompleted);
            }
            // The name string selects the SOAP metadata of the blocking ByPostcode_Combined. The
            // Async overloads have no attribute of their own and borrow that method's action,
            // namespaces and parameter layout, so renaming the blocking method breaks this call
            // too.
            this.InvokeAsync("ByPostcode_Combined", new object[] {
                        Postcode,
                        AccountCode,
                        LicenseKey,
                        MachineId,
                        Language,
                        ContentType}, this.ByPostcode_CombinedOperationCompleted, userState);
        }
        
        /// <summary>
        /// Unwraps the args as for the DataSet form. Results is still the raw object array, with
        /// the CombinedResults at index zero, and it is passed on unchanged.
        /// </summary>
        private void OnByPostcode_CombinedOperationCompleted(object arg) {
            // Any error from the call is carried inside the args, never thrown, so with no handler
            // it goes unseen.
            if ((this.ByPostcode_CombinedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ByPostcode_CombinedCompleted(this, new ByPostcode_CombinedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Adds a Building string between Postcode and AccountCode. Because the wrapped style sends
        /// parameters as named elements in declared order, moving it changes the request shape the
        /// server receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByPostcodeFiltered", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InterimResults ByPostcodeFiltered(string Postcode, string Building, string AccountCode, string LicenseKey, string MachineId) {
            // Five values in signature order, with Building second. A null string here is
            // serialized by omitting its element, not by sending an empty one.
            object[] results = this.Invoke("ByPostcodeFiltered", new object[] {
                        Postcode,
                        Building,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // The return element is deserialized into InterimResults, a type shared with the
            // coordinate, outcode, organisation and street searches in this class.
            return ((InterimResults)(results[0]));
        }
        
        /// <summary>
        /// Same as the full overload with a null user state.
        /// </summary>
        public void ByPostcodeFilteredAsync(string Postcode, string Building, string AccountCode, string LicenseKey, string MachineId) {
            this.ByPostcodeFilteredAsync(Postcode, Building, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <summary>
        /// Non-blocking form of ByPostcodeFiltered; the result is delivered through
        /// ByPostcodeFilteredCompleted.
        /// </summary>
        public void ByPostcodeFilteredAsync(string Postcode, string Building, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // The delegate is created once per client instance and reused by every later
            // ByPostcodeFilteredAsync call.
            if ((this.ByPostcodeFilteredOperationCompleted == null)) {
                this.ByPostcodeFilteredOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByPostcodeFilteredOperationCompleted);
            }
            // The string must match the blocking method's name exactly, including case, because
            // the base class looks the metadata up by that name.
            this.InvokeAsync("ByPostcodeFiltered", new object[] {
                        Postcode,
                        Building,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByPostcodeFilteredOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes results, error, cancelled flag and state unchanged into
        /// ByPostcodeFilteredCompletedEventArgs and raises the event on the context captured when
        /// the call started.
        /// </summary>
        private void OnByPostcodeFilteredOperationCompleted(object arg) {
            if ((this.ByPostcodeFilteredCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ByPostcodeFilteredCompleted(this, new ByPostcodeFilteredCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// DataSet variant of the filtered postcode search, with the same five parameters. It maps
        /// to its own SOAP action, so it is a separate server operation, not a reformatting of
        /// ByPostcodeFiltered's result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByPostcodeFiltered_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ByPostcodeFiltered_DataSet(string Postcode, string Building, string AccountCode, string LicenseKey, string MachineId) {
            // The same argument layout as ByPostcodeFiltered, sent under a different operation
            // name.
            object[] results = this.Invoke("ByPostcodeFiltered_DataSet", new object[] {
                        Postcode,
                        Building,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Element zero is cast to DataSet. Its table and column layout comes from the schema
            // in the response, so code reading it depends on the server, not on any type declared
            // here.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Starts the call with no user state.
        /// </summary>
        public void ByPostcodeFiltered_DataSetAsync(string Postcode, string Building, string AccountCode, string LicenseKey, string MachineId) {
            this.ByPostcodeFiltered_DataSetAsync(Postcode, Building, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <summary>
        /// Returns immediately; ByPostcodeFiltered_DataSetCompleted fires later with the DataSet or
        /// the error.
        /// </summary>
        public void ByPostcodeFiltered_DataSetAsync(string Postcode, string Building, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Lazily creates the delegate that points at
            // OnByPostcodeFiltered_DataSetOperationCompleted.
            if ((this.ByPostcodeFiltered_DataSetOperationCompleted == null)) {
                this.ByPostcodeFiltered_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByPostcodeFiltered_DataSetOperationCompleted);
            }
            // Completion is posted through the synchronization context captured at this call.
            this.InvokeAsync("ByPostcodeFiltered_DataSet", new object[] {
                        Postcode,
                        Building,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByPostcodeFiltered_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// The cast expects the base class's InvokeCompletedEventArgs; the four values are copied
        /// into ByPostcodeFiltered_DataSetCompletedEventArgs without change.
        /// </summary>
        private void OnByPostcodeFiltered_DataSetOperationCompleted(object arg) {
            // No subscriber means the result and any error are dropped.
            if ((this.ByPostcodeFiltered_DataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ByPostcodeFiltered_DataSetCompleted(this, new ByPostcodeFiltered_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Searches a rectangle given by easting and northing bounds plus an Options string. The
        /// integers are sent as xs:int elements, and Options is passed through untouched.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByCoordinates", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InterimResults ByCoordinates(int EastingMin, int EastingMax, int NorthingMin, int NorthingMax, string Options, string AccountCode, string LicenseKey, string MachineId) {
            // The bounds go out in the order given. The method neither checks that EastingMin is
            // at most EastingMax nor swaps them, so 400000 and 399000 reach the server as the
            // minimum and maximum exactly as passed.
            object[] results = this.Invoke("ByCoordinates", new object[] {
                        EastingMin,
                        EastingMax,
                        NorthingMin,
                        NorthingMax,
                        Options,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Results come back as InterimResults, the same type as the postcode and street
            // searches, so one display path can serve them all.
            return ((InterimResults)(results[0]));
        }
        
        /// <summary>
        /// Starts the coordinate search with a null user state.
        /// </summary>
        public void ByCoordinatesAsync(int EastingMin, int EastingMax, int NorthingMin, int NorthingMax, string Options, string AccountCode, string LicenseKey, string MachineId) {
            this.ByCoordinatesAsync(EastingMin, EastingMax, NorthingMin, NorthingMax, Options, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <summary>
        /// Non-blocking coordinate search. The eight values and userState are handed to
        /// InvokeAsync, and ByCoordinatesCompleted reports the result.
        /// </summary>
        public void ByCoordinatesAsync(int EastingMin, int EastingMax, int NorthingMin, int NorthingMax, string Options, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Created once on first use and then reused for this operation only.
            if ((this.ByCoordinatesOperationCompleted == null)) {
                this.ByCoordinatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByCoordinatesOperationCompleted);
            }
            // The value ints are boxed into the object array. The base class serializes them using
            // the parameter types of the blocking ByCoordinates method.
            this.InvokeAsync("ByCoordinates", new object[] {
                        EastingMin,
                        EastingMax,
                        NorthingMin,
                        NorthingMax,
                        Options,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByCoordinatesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Copies the completion args into ByCoordinatesCompletedEventArgs. A cancelled call still
        /// arrives here, with the cancelled flag set.
        /// </summary>
        private void OnByCoordinatesOperationCompleted(object arg) {
            // When nothing is subscribed, the result is discarded.
            if ((this.ByCoordinatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ByCoordinatesCompleted(this, new ByCoordinatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same eight parameters and binding style as ByCoordinates, answered as a DataSet under
        /// its own SOAP action.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByCoordinates_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ByCoordinates_DataSet(int EastingMin, int EastingMax, int NorthingMin, int NorthingMax, string Options, string AccountCode, string LicenseKey, string MachineId) {
            // Argument order must match the blocking signature because values are matched by
            // position.
            object[] results = this.Invoke("ByCoordinates_DataSet", new object[] {
                        EastingMin,
                        EastingMax,
                        NorthingMin,
                        NorthingMax,
                        Options,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // The first result element, cast to DataSet, is null if the response holds no return
            // element.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Starts the call with a null user state.
        /// </summary>
        public void ByCoordinates_DataSetAsync(int EastingMin, int EastingMax, int NorthingMin, int NorthingMax, string Options, string AccountCode, string LicenseKey, string MachineId) {
            this.ByCoordinates_DataSetAsync(EastingMin, EastingMax, NorthingMin, NorthingMax, Options, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <summary>
        /// Asynchronous form; the result is delivered through ByCoordinates_DataSetCompleted.
        /// </summary>
        public void ByCoordinates_DataSetAsync(int EastingMin, int EastingMax, int NorthingMin, int NorthingMax, string Options, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // The delegate is cached in the field after its first creation.
            if ((this.ByCoordinates_DataSetOperationCompleted == null)) {
                this.ByCoordinates_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByCoordinates_DataSetOperationCompleted);
            }
            // The name string ties this call to the metadata of ByCoordinates_DataSet.
            this.InvokeAsync("ByCoordinates_DataSet", new object[] {
                        EastingMin,
                        EastingMax,
                        NorthingMin,
                        NorthingMax,
                        Options,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByCoordinates_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Rewraps the completion args for ByCoordinates_DataSetCompleted.
        /// </summary>
        private void OnByCoordinates_DataSetOperationCompleted(object arg) {
            if ((this.ByCoordinates_DataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ByCoordinates_DataSetCompleted(this, new ByCoordinates_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Searches by outcode, taking one search string followed by the account, licence and
        /// machine strings that every operation in this class sends.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByOutcode", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InterimResults ByOutcode(string Outcode, string AccountCode, string LicenseKey, string MachineId) {
            // Four values are sent as named elements in the wrapper for ByOutcode.
            object[] results = this.Invoke("ByOutcode", new object[] {
                        Outcode,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns InterimResults deserialized from the response's first element.
            return ((InterimResults)(results[0]));
        }
        
        /// <summary>
        /// Starts the call with a null user state.
        /// </summary>
        public void ByOutcodeAsync(string Outcode, string AccountCode, string LicenseKey, string MachineId) {
            this.ByOutcodeAsync(Outcode, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <summary>
        /// Non-blocking ByOutcode; the completion is posted back through the caller's
        /// synchronization context.
        /// </summary>
        public void ByOutcodeAsync(string Outcode, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Builds the callback delegate on first use.
            if ((this.ByOutcodeOperationCompleted == null)) {
                this.ByOutcodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByOutcodeOperationCompleted);
            }
            // The same non-null userState must not be reused while an earlier call with it is
            // still running on this instance.
            this.InvokeAsync("ByOutcode", new object[] {
                        Outcode,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByOutcodeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the results to ByOutcodeCompleted subscribers, wrapped in
        /// ByOutcodeCompletedEventArgs.
        /// </summary>
        private void OnByOutcodeOperationCompleted(object arg) {
            if ((this.ByOutcodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ByOutcodeCompleted(this, new ByOutcodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// DataSet form of the outcode search, mapped to its own SOAP action.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByOutcode_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ByOutcode_DataSet(string Outcode, string AccountCode, string LicenseKey, string MachineId) {
            // The argument layout is identical to ByOutcode; only the operation name differs.
            object[] results = this.Invoke("ByOutcode_DataSet", new object[] {
                        Outcode,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // The returned DataSet's shape is defined by the response schema.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Starts the call with a null user state.
        /// </summary>
        public void ByOutcode_DataSetAsync(string Outcode, string AccountCode, string LicenseKey, string MachineId) {
            this.ByOutcode_DataSetAsync(Outcode, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <summary>
        /// Asynchronous ByOutcode_DataSet; the outcome arrives through ByOutcode_DataSetCompleted.
        /// </summary>
        public void ByOutcode_DataSetAsync(string Outcode, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // The delegate is cached per instance.
            if ((this.ByOutcode_DataSetOperationCompleted == null)) {
                this.ByOutcode_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByOutcode_DataSetOperationCompleted);
            }
            // Errors do not throw here; they come back in the completion args.
            this.InvokeAsync("ByOutcode_DataSet", new object[] {
                        Outcode,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByOutcode_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Rewraps the args for ByOutcode_DataSetCompleted.
        /// </summary>
        private void OnByOutcode_DataSetOperationCompleted(object arg) {
            if ((this.ByOutcode_DataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ByOutcode_DataSetCompleted(this, new ByOutcode_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Searches by organisation name within a town. Fuzzy is a bool that the serializer writes
        /// as the XML boolean text true or false.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByOrganisation", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InterimResults ByOrganisation(string Organisation, string Town, bool Fuzzy, string AccountCode, string LicenseKey, string MachineId) {
            // Six values, with Fuzzy boxed into the array.
            object[] results = this.Invoke("ByOrganisation", new object[] {
                        Organisation,
                        Town,
                        Fuzzy,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // The result is cast to InterimResults.
            return ((InterimResults)(results[0]));
        }
        
        /// <summary>
        /// Starts the call with a null user state.
        /// </summary>
        public void ByOrganisationAsync(string Organisation, string Town, bool Fuzzy, string AccountCode, string LicenseKey, string MachineId) {
            this.ByOrganisationAsync(Organisation, Town, Fuzzy, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <summary>
        /// Non-blocking organisation search, reported through ByOrganisationCompleted.
        /// </summary>
        public void ByOrganisationAsync(string Organisation, string Town, bool Fuzzy, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // The callback delegate is created lazily and kept.
            if ((this.ByOrganisationOperationCompleted == null)) {
                this.ByOrganisationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByOrganisationOperationCompleted);
            }
            // The metadata comes from the blocking ByOrganisation method, found by this name.
            this.InvokeAsync("ByOrganisation", new object[] {
                        Organisation,
                        Town,
                        Fuzzy,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByOrganisationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Copies the completion values into ByOrganisationCompletedEventArgs.
        /// </summary>
        private void OnByOrganisationOperationCompleted(object arg) {
            if ((this.ByOrganisationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ByOrganisationCompleted(this, new ByOrganisationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Organisation search answered as a DataSet, with the same six parameters as
        /// ByOrganisation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByOrganisation_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ByOrganisation_DataSet(string Organisation, string Town, bool Fuzzy, string AccountCode, string LicenseKey, string MachineId) {
            // Positional arguments, sent under the ByOrganisation_DataSet name.
            object[] results = this.Invoke("ByOrganisation_DataSet", new object[] {
                        Organisation,
                        Town,
                        Fuzzy,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Null comes back if the response has no return element.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Starts the call with a null user state.
        /// </summary>
        public void ByOrganisation_DataSetAsync(string Organisation, string Town, bool Fuzzy, string AccountCode, string LicenseKey, string MachineId) {
            this.ByOrganisation_DataSetAsync(Organisation, Town, Fuzzy, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <summary>
        /// Asynchronous form, delivered through ByOrganisation_DataSetCompleted.
        /// </summary>
        public void ByOrganisation_DataSetAsync(string Organisation, string Town, bool Fuzzy, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Creates the delegate once.
            if ((this.ByOrganisation_DataSetOperationCompleted == null)) {
                this.ByOrganisation_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByOrganisation_DataSetOperationCompleted);
            }
            // The call is keyed by userState so it can be cancelled or told apart later.
            this.InvokeAsync("ByOrganisation_DataSet", new object[] {
                        Organisation,
                        Town,
                        Fuzzy,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByOrganisation_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Rewraps the args for ByOrganisation_DataSetCompleted.
        /// </summary>
        private void OnByOrganisation_DataSetOperationCompleted(object arg) {
            if ((this.ByOrganisation_DataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ByOrganisation_DataSetCompleted(this, new ByOrganisation_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The widest signature in this class, with eight parameters: the organisation search
        /// inputs followed by the Language and ContentType enums of the combined form.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByOrganisation_Combined", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CombinedResults ByOrganisation_Combined(string Organisation, string Town, bool Fuzzy, string AccountCode, string LicenseKey, string MachineId, enLanguage Language, enContentType ContentType) {
            // The eight values must stay in declared order; Language and ContentType come last.
            object[] results = this.Invoke("ByOrganisation_Combined", new object[] {
                        Organisation,
                        Town,
                        Fuzzy,
                        AccountCode,
                        LicenseKey,
                        MachineId,
                        Language,
                        ContentType});
            // Returns CombinedResults, like ByPostcode_Combined.
            return ((CombinedResults)(results[0]));
        }
        
        /// <summary>
        /// Starts the call with a null user state.
        /// </summary>
        public void ByOrganisation_CombinedAsync(string Organisation, string Town, bool Fuzzy, string AccountCode, string LicenseKey, string MachineId, enLanguage Language, enContentType ContentType) {
            this.ByOrganisation_CombinedAsync(Organisation, Town, Fuzzy, AccountCode, LicenseKey, MachineId, Language, ContentType, null);
        }
        
        /// <summary>
        /// Non-blocking combined organisation search, reported through
        /// ByOrganisation_CombinedCompleted.
        /// </summary>
        public void ByOrganisation_CombinedAsync(string Organisation, string Town, bool Fuzzy, string AccountCode, string LicenseKey, string MachineId, enLanguage Language, enContentType ContentType, object userState) {
            // Lazily creates the delegate for OnByOrganisation_CombinedOperationCompleted.
            if ((this.ByOrganisation_CombinedOperationCompleted == null)) {
                this.ByOrganisation_CombinedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByOrganisation_CombinedOperationCompleted);
            }
            // Uses the metadata of ByOrganisation_Combined for the action and element names.
            this.InvokeAsync("ByOrganisation_Combined", new object[] {
                        Organisation,
                        Town,
                        Fuzzy,
                        AccountCode,
                        LicenseKey,
                        MachineId,
                        Language,
                        ContentType}, this.ByOrganisation_CombinedOperationCompleted, userState);
        }
        
        /// <summary>
        /// Copies the completion args into ByOrganisation_CombinedCompletedEventArgs.
        /// </summary>
        private void OnByOrganisation_CombinedOperationCompleted(object arg) {
            if ((this.ByOrganisation_CombinedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ByOrganisation_CombinedCompleted(this, new ByOrganisation_CombinedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Searches by street within a town, with the same Fuzzy flag and credential parameters as
        /// the organisation search.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByStreet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InterimResults ByStreet(string Street, string Town, bool Fuzzy, string AccountCode, string LicenseKey, string MachineId) {
            // Six positional values are sent in the ByStreet wrapper.
            object[] results = this.Invoke("ByStreet", new object[] {
                        Street,
                        Town,
                        Fuzzy,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns InterimResults.
            return ((InterimResults)(results[0]));
        }
        
        /// <summary>
        /// Starts the call with a null user state.
        /// </summary>
        public void ByStreetAsync(string Street, string Town, bool Fuzzy, string AccountCode, string LicenseKey, string MachineId) {
            this.ByStreetAsync(Street, Town, Fuzzy, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <summary>
        /// Asynchronous street search, reported through ByStreetCompleted.
        /// </summary>
        public void ByStreetAsync(string Street, string Town, bool Fuzzy, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // The delegate is created once and reused.
            if ((this.ByStreetOperationCompleted == null)) {
                this.ByStreetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByStreetOperationCompleted);
            }
            // Completion is posted through the context captured here.
            this.InvokeAsync("ByStreet", new object[] {
                        Street,
                        Town,
                        Fuzzy,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByStreetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Rewraps the args for ByStreetCompleted.
        /// </summary>
        private void OnByStreetOperationCompleted(object arg) {
            if ((this.ByStreetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ByStreetCompleted(this, new ByStreetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Both this method and its SOAP action spell Dataset with a lower-case s, unlike the other
        /// DataSet operations. The name string below and the action must keep this exact spelling,
        /// because Invoke matches the method name exactly and the action is matched by the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByStreet_Dataset", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ByStreet_Dataset(string Street, string Town, bool Fuzzy, string AccountCode, string LicenseKey, string MachineId) {
            // The same six values as ByStreet, sent under the ByStreet_Dataset name.
            object[] results = this.Invoke("ByStreet_Dataset", new object[] {
                        Street,
                        Town,
                        Fuzzy,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // The result is cast to DataSet.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Starts the call with a null user state.
        /// </summary>
        public void ByStreet_DatasetAsync(string Street, string Town, bool Fuzzy, string AccountCode, string LicenseKey, string MachineId) {
            this.ByStreet_DatasetAsync(Street, Town, Fuzzy, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <summary>
        /// The Async method and its event keep the lower-case Dataset spelling too.
        /// </summary>
        public void ByStreet_DatasetAsync(string Street, string Town, bool Fuzzy, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Lazily creates the delegate for OnByStreet_DatasetOperationCompleted.
            if ((this.ByStreet_DatasetOperationCompleted == null)) {
                this.ByStreet_DatasetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByStreet_DatasetOperationCompleted);
            }
            // The string must read ByStreet_Dataset exactly, or the base class cannot find the
            // metadata.
            this.InvokeAsync("ByStreet_Dataset", new object[] {
                        Street,
                        Town,
                        Fuzzy,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByStreet_DatasetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Rewraps the args for ByStreet_DatasetCompleted.
        /// </summary>
        private void OnByStreet_DatasetOperationCompleted(object arg) {
            if ((this.ByStreet_DatasetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ByStreet_DatasetCompleted(this, new ByStreet_DatasetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Street search narrowed by a Building string placed after Town. It has no Fuzzy flag,
        /// unlike ByStreet.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByStreetFiltered", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InterimResults ByStreetFiltered(string Street, string Town, string Building, string AccountCode, string LicenseKey, string MachineId) {
            // Six string values in declared order.
            object[] results = this.Invoke("ByStreetFiltered", new object[] {
                        Street,
                        Town,
                        Building,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns InterimResults.
            return ((InterimResults)(results[0]));
        }
        
        /// <summary>
        /// Starts the call with a null user state.
        /// </summary>
        public void ByStreetFilteredAsync(string Street, string Town, string Building, string AccountCode, string LicenseKey, string MachineId) {
            this.ByStreetFilteredAsync(Street, Town, Building, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <summary>
        /// Non-blocking filtered street search, reported through ByStreetFilteredCompleted.
        /// </summary>
        public void ByStreetFilteredAsync(string Street, string Town, string Building, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // The delegate is created once per instance.
            if ((this.ByStreetFilteredOperationCompleted == null)) {
                this.ByStreetFilteredOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByStreetFilteredOperationCompleted);
            }
            // Uses the ByStreetFiltered metadata, found by this name.
            this.InvokeAsync("ByStreetFiltered", new object[] {
                        Street,
                        Town,
                        Building,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByStreetFilteredOperationCompleted, userState);
        }
        
        /// <summary>
        /// Copies results, error, cancelled flag and state into ByStreetFilteredCompletedEventArgs.
        /// </summary>
        private void OnByStreetFilteredOperationCompleted(object arg) {
            // Without a subscriber, the outcome is dropped.
            if ((this.ByStreetFilteredCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ByStreetFilteredCompleted(this, new ByStreetFilteredCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
