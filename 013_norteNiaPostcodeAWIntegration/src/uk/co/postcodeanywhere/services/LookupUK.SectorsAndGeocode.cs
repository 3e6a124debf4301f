/*
 * This is the client side of a SOAP web service, built on SoapHttpClientProtocol, for
 * nearest-sector searches, PO box lookups, geocoding, distances and batch postcode changes. Each
 * operation comes as a typed-result method plus a _DataSet twin that returns System.Data.DataSet,
 * and each of those has a blocking form and two Async forms. The blocking forms call Invoke and
 * unwrap element 0 of the reply. The Async forms create a SendOrPostCallback field on first use
 * and start InvokeAsync; the matching On...Completed method then turns the base class's
 * InvokeCompletedEventArgs into an event for that operation. Account code, license key and machine
 * id travel as arguments on every call, and the instance keeps none of them.
 */
namespace norteNia.PostcodeAWIntegration.uk.co.postcodeanywhere.services {
    /// <remarks/>
    public partial class LookupUK : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
        /// <remarks/>
        public void NearestOutcodes_DataSetAsync(int Easting, int Northing, double Latitude, double Longitude, enDatum Datum, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // The callback delegate is built on the first async call and stored in the field, so
            // later calls reuse it instead of creating a new one each time.
            if ((this.NearestOutcodes_DataSetOperationCompleted == null)) {
                this.NearestOutcodes_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNearestOutcodes_DataSetOperationCompleted);
            }
            // This string must match a method name on this class, because InvokeAsync looks up
            // that method's SOAP metadata by name. The array must follow that method's parameter
            // order, since values are serialized by position.
            this.InvokeAsync("NearestOutcodes_DataSet", new object[] {
                        Easting,
                        Northing,
                        Latitude,
                        Longitude,
                        Datum,
                        Radius,
                        Items,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.NearestOutcodes_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once the call finishes, on the synchronization context that was current when
        /// InvokeAsync started (for example a UI thread). Handlers therefore need no thread
        /// marshalling of their own.
        /// </summary>
        private void OnNearestOutcodes_DataSetOperationCompleted(object arg) {
            // With no subscriber, the result, including any error, is dropped without notice.
            if ((this.NearestOutcodes_DataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState are copied next to Results. A handler should
                // check Error and Cancelled before it reads the result.
                this.NearestOutcodes_DataSetCompleted(this, new NearestOutcodes_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/NearestSectors", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public NearestResults NearestSectors(int Easting, int Northing, double Latitude, double Longitude, enDatum Datum, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId) {
            // Blocks the calling thread until the reply arrives. A SOAP fault or transport failure
            // is thrown from Invoke as an exception and is not returned as null.
            object[] results = this.Invoke("NearestSectors", new object[] {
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
            // Invoke returns the return value at index 0, followed by any out parameters. This
            // operation has none, so only element 0 is read, and a missing result casts to null.
            return ((NearestResults)(results[0]));
        }
        
        /// <remarks/>
        public void NearestSectorsAsync(int Easting, int Northing, double Latitude, double Longitude, enDatum Datum, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId) {
            // Passes a null userState, so the Completed event reports UserState as null and cannot
            // tell two such calls apart.
            this.NearestSectorsAsync(Easting, Northing, Latitude, Longitude, Datum, Radius, Items, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void NearestSectorsAsync(int Easting, int Northing, double Latitude, double Longitude, enDatum Datum, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Same lazy setup as the other Async forms. Both NearestSectorsAsync overloads end up
            // here, so they share one delegate.
            if ((this.NearestSectorsOperationCompleted == null)) {
                this.NearestSectorsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNearestSectorsOperationCompleted);
            }
            // userState comes back unchanged in the completion args. A distinct object per call
            // lets one handler match replies to requests while several are pending, and the same
            // object can be passed to CancelAsync to abandon that call.
            this.InvokeAsync("NearestSectors", new object[] {
                        Easting,
                        Northing,
                        Latitude,
                        Longitude,
                        Datum,
                        Radius,
                        Items,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.NearestSectorsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Serves every NearestSectorsAsync call on this instance, so one subscription to
        /// NearestSectorsCompleted covers both overloads.
        /// </summary>
        private void OnNearestSectorsOperationCompleted(object arg) {
            if ((this.NearestSectorsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args wrap the raw Results array, so the NearestResults value is taken
                // out there, not here.
                this.NearestSectorsCompleted(this, new NearestSectorsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/NearestSectors_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet NearestSectors_DataSet(int Easting, int Northing, double Latitude, double Longitude, enDatum Datum, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId) {
            // Sends the same ten arguments as NearestSectors but targets the
            // NearestSectors_DataSet action, so the reply is deserialized into a DataSet instead
            // of a NearestResults object.
            object[] results = this.Invoke("NearestSectors_DataSet", new object[] {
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
            // A reply with no result gives null here, so callers should check before reading
            // Tables.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void NearestSectors_DataSetAsync(int Easting, int Northing, double Latitude, double Longitude, enDatum Datum, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId) {
            // Convenience overload; the completion's UserState will be null.
            this.NearestSectors_DataSetAsync(Easting, Northing, Latitude, Longitude, Datum, Radius, Items, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void NearestSectors_DataSetAsync(int Easting, int Northing, double Latitude, double Longitude, enDatum Datum, int Radius, int Items, string AccountCode, string LicenseKey, string MachineId, object userState) {
            if ((this.NearestSectors_DataSetOperationCompleted == null)) {
                this.NearestSectors_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNearestSectors_DataSetOperationCompleted);
            }
            // Only the operation name and the callback field differ from NearestSectorsAsync; the
            // argument list is identical.
            this.InvokeAsync("NearestSectors_DataSet", new object[] {
                        Easting,
                        Northing,
                        Latitude,
                        Longitude,
                        Datum,
                        Radius,
                        Items,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.NearestSectors_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Kept separate from the NearestSectors handler, so subscribers to NearestSectorsCompleted
        /// never see DataSet replies, and the reverse.
        /// </summary>
        private void OnNearestSectors_DataSetOperationCompleted(object arg) {
            if ((this.NearestSectors_DataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NearestSectors_DataSetCompleted(this, new NearestSectors_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByPoBox", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public InterimResults ByPoBox(string PoBox, string Town, string AccountCode, string LicenseKey, string MachineId) {
            // Five arguments: PoBox and Town describe the search, and the last three pass through
            // unchanged. Nothing is checked or trimmed before sending.
            object[] results = this.Invoke("ByPoBox", new object[] {
                        PoBox,
                        Town,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // The InterimResults object is returned exactly as deserialized, without filtering.
            return ((InterimResults)(results[0]));
        }
        
        /// <remarks/>
        public void ByPoBoxAsync(string PoBox, string Town, string AccountCode, string LicenseKey, string MachineId) {
            // Forwards with null state. Use the six-argument overload when concurrent lookups must
            // be told apart.
            this.ByPoBoxAsync(PoBox, Town, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void ByPoBoxAsync(string PoBox, string Town, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Created once per client instance and reused by every later ByPoBoxAsync call.
            if ((this.ByPoBoxOperationCompleted == null)) {
                this.ByPoBoxOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByPoBoxOperationCompleted);
            }
            // The positional order PoBox, Town, AccountCode, LicenseKey, MachineId must match
            // ByPoBox's parameters, because the request is built from the ByPoBox method's
            // metadata.
            this.InvokeAsync("ByPoBox", new object[] {
                        PoBox,
                        Town,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByPoBoxOperationCompleted, userState);
        }
        
        /// <summary>
        /// Does nothing when ByPoBoxCompleted has no subscriber, so a call started before any
        /// handler is attached loses its result.
        /// </summary>
        private void OnByPoBoxOperationCompleted(object arg) {
            if ((this.ByPoBoxCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ByPoBoxCompleted(this, new ByPoBoxCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByPoBox_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ByPoBox_DataSet(string PoBox, string Town, string AccountCode, string LicenseKey, string MachineId) {
            // Same inputs as ByPoBox, but the reply is returned as a DataSet for binding or
            // table-style use instead of an InterimResults object.
            object[] results = this.Invoke("ByPoBox_DataSet", new object[] {
                        PoBox,
                        Town,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Element 0 is the only value read; with no out parameters the array has nothing else
            // to use.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void ByPoBox_DataSetAsync(string PoBox, string Town, string AccountCode, string LicenseKey, string MachineId) {
            // Null userState overload for ByPoBox_DataSet.
            this.ByPoBox_DataSetAsync(PoBox, Town, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void ByPoBox_DataSetAsync(string PoBox, string Town, string AccountCode, string LicenseKey, string MachineId, object userState) {
            if ((this.ByPoBox_DataSetOperationCompleted == null)) {
                this.ByPoBox_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByPoBox_DataSetOperationCompleted);
            }
            // A non-null userState returns untouched in
            // ByPoBox_DataSetCompletedEventArgs.UserState. The client never looks inside it.
            this.InvokeAsync("ByPoBox_DataSet", new object[] {
                        PoBox,
                        Town,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.ByPoBox_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ByPoBox_DataSetCompleted only; the typed ByPoBoxCompleted event is not raised for
        /// this operation.
        /// </summary>
        private void OnByPoBox_DataSetOperationCompleted(object arg) {
            if ((this.ByPoBox_DataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ByPoBox_DataSetCompleted(this, new ByPoBox_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/GeocodePostcode", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GeocodeResults GeocodePostcode(string Postcode, string Building, string Accuracy, string AccountCode, string LicenseKey, string MachineId) {
            // Postcode, Building and Accuracy are sent as plain strings without validation here.
            // Anything the service rejects comes back as a fault thrown by Invoke.
            object[] results = this.Invoke("GeocodePostcode", new object[] {
                        Postcode,
                        Building,
                        Accuracy,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // Returns GeocodeResults, the same type used by GeocodeAddressId and GeocodeAddress,
            // so callers can handle all three results alike.
            return ((GeocodeResults)(results[0]));
        }
        
        /// <remarks/>
        public void GeocodePostcodeAsync(string Postcode, string Building, string Accuracy, string AccountCode, string LicenseKey, string MachineId) {
            // Starts GeocodePostcode without a state object; the completion event will carry a
            // null UserState.
            this.GeocodePostcodeAsync(Postcode, Building, Accuracy, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void GeocodePostcodeAsync(string Postcode, string Building, string Accuracy, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // The delegate points at OnGeocodePostcodeOperationCompleted, which the base class
            // calls back through the captured synchronization context.
            if ((this.GeocodePostcodeOperationCompleted == null)) {
                this.GeocodePostcodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGeocodePostcodeOperationCompleted);
            }
            // Six values in GeocodePostcode's parameter order. Adding a parameter to that method
            // also requires adding its value here, and to the blocking call.
            this.InvokeAsync("GeocodePostcode", new object[] {
                        Postcode,
                        Building,
                        Accuracy,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.GeocodePostcodeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs after the async call finishes; Error is set on the args when the request failed,
        /// not thrown here.
        /// </summary>
        private void OnGeocodePostcodeOperationCompleted(object arg) {
            if ((this.GeocodePostcodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GeocodePostcodeCompleted(this, new GeocodePostcodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/GeocodePostcode_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GeocodePostcode_DataSet(string Postcode, string Building, string Accuracy, string AccountCode, string LicenseKey, string MachineId) {
            // DataSet form of GeocodePostcode, with identical arguments; only the SOAP action and
            // the result type change.
            object[] results = this.Invoke("GeocodePostcode_DataSet", new object[] {
                        Postcode,
                        Building,
                        Accuracy,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // The DataSet comes back as deserialized. Its table layout is set by the service, not
            // by this client.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GeocodePostcode_DataSetAsync(string Postcode, string Building, string Accuracy, string AccountCode, string LicenseKey, string MachineId) {
            // Null-state shortcut to GeocodePostcode_DataSetAsync.
            this.GeocodePostcode_DataSetAsync(Postcode, Building, Accuracy, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void GeocodePostcode_DataSetAsync(string Postcode, string Building, string Accuracy, string AccountCode, string LicenseKey, string MachineId, object userState) {
            if ((this.GeocodePostcode_DataSetOperationCompleted == null)) {
                this.GeocodePostcode_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGeocodePostcode_DataSetOperationCompleted);
            }
            // The operation name selects GeocodePostcode_DataSet's metadata, which is what makes
            // the reply come back as a DataSet.
            this.InvokeAsync("GeocodePostcode_DataSet", new object[] {
                        Postcode,
                        Building,
                        Accuracy,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.GeocodePostcode_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the base-class completion to GeocodePostcode_DataSetCompleted, copying every
        /// field of the raw args.
        /// </summary>
        private void OnGeocodePostcode_DataSetOperationCompleted(object arg) {
            if ((this.GeocodePostcode_DataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GeocodePostcode_DataSetCompleted(this, new GeocodePostcode_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/GeocodeAddressId", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GeocodeResults GeocodeAddressId(string Id, string Accuracy, string AccountCode, string LicenseKey, string MachineId) {
            // Takes an Id in place of a postcode, drops Building, and otherwise sends the same
            // trailing arguments as GeocodePostcode.
            object[] results = this.Invoke("GeocodeAddressId", new object[] {
                        Id,
                        Accuracy,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // The result type is the same GeocodeResults as from the postcode-based lookup.
            return ((GeocodeResults)(results[0]));
        }
        
        /// <remarks/>
        public void GeocodeAddressIdAsync(string Id, string Accuracy, string AccountCode, string LicenseKey, string MachineId) {
            // Passes null for userState.
            this.GeocodeAddressIdAsync(Id, Accuracy, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void GeocodeAddressIdAsync(string Id, string Accuracy, string AccountCode, string LicenseKey, string MachineId, object userState) {
            // Created lazily; one delegate serves all GeocodeAddressIdAsync calls on this
            // instance.
            if ((this.GeocodeAddressIdOperationCompleted == null)) {
                this.GeocodeAddressIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGeocodeAddressIdOperationCompleted);
            }
            // Five values in GeocodeAddressId's parameter order: Id, Accuracy, then the three
            // pass-through arguments.
            this.InvokeAsync("GeocodeAddressId", new object[] {
                        Id,
                        Accuracy,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.GeocodeAddressIdOperationCompleted, userState);
        }
        
        /// <summary>
        /// Fires GeocodeAddressIdCompleted on the captured context; without a subscriber the reply
        /// is discarded.
        /// </summary>
        private void OnGeocodeAddressIdOperationCompleted(object arg) {
            if ((this.GeocodeAddressIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GeocodeAddressIdCompleted(this, new GeocodeAddressIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/GeocodeAddressId_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GeocodeAddressId_DataSet(string Id, string Accuracy, string AccountCode, string LicenseKey, string MachineId) {
            // Same Id-based lookup, with the reply returned as a DataSet.
            object[] results = this.Invoke("GeocodeAddressId_DataSet", new object[] {
                        Id,
                        Accuracy,
                        AccountCode,
                        LicenseKey,
                        MachineId});
            // A null return is possible when the reply carries no result; the cast lets it
            // through.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GeocodeAddressId_DataSetAsync(string Id, string Accuracy, string AccountCode, string LicenseKey, string MachineId) {
            // Null-state overload.
            this.GeocodeAddressId_DataSetAsync(Id, Accuracy, AccountCode, LicenseKey, MachineId, null);
        }
        
        /// <remarks/>
        public void GeocodeAddressId_DataSetAsync(string Id, string Accuracy, string AccountCode, string LicenseKey, string MachineId, object userState) {
            if ((this.GeocodeAddressId_DataSetOperationCompleted == null)) {
                this.GeocodeAddressId_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGeocodeAddressId_DataSetOperationCompleted);
            }
            // The argument list matches GeocodeAddressIdAsync; only the operation name and
            // callback differ.
            this.InvokeAsync("GeocodeAddressId_DataSet", new object[] {
                        Id,
                        Accuracy,
                        AccountCode,
                        LicenseKey,
                        MachineId}, this.GeocodeAddressId_DataSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the DataSet-specific completion event for the Id-based geocode.
        /// </summary>
        private void OnGeocodeAddressId_DataSetOperationCompleted(object arg) {
            if ((this.GeocodeAddressId_DataSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GeocodeAddressId_DataSetCompleted(this, new GeocodeAddressId_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/GeocodeAddress", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
         public GeocodeResults GeocodeAddress(string Address, string Accuracy, string AccountCode, string LicenseKey, string MachineId) {
             // A free-text Address replaces GeocodeAddressId's Id. The string is sent exactly as
             // given, with no splitting or normalizing here.
             object[] results = this.Invoke("GeocodeAddress", new object[] {
                         Address,
                         Accuracy,
                         AccountCode,
                         LicenseKey,
                         MachineId});
             // Returns the same GeocodeResults type as the other two geocode operations.
             return ((GeocodeResults)(results[0]));
         }
        
         /// <remarks/>
         public void GeocodeAddressAsync(string Address, string Accuracy, string AccountCode, string LicenseKey, string MachineId) {
             // Null userState overload for GeocodeAddressAsync.
             this.GeocodeAddressAsync(Address, Accuracy, AccountCode, LicenseKey, MachineId, null);
         }
        
         /// <remarks/>
         public void GeocodeAddressAsync(string Address, string Accuracy, string AccountCode, string LicenseKey, string MachineId, object userState) {
             // Lazy one-time creation of the completion delegate for GeocodeAddress.
             if ((this.GeocodeAddressOperationCompleted == null)) {
                 this.GeocodeAddressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGeocodeAddressOperationCompleted);
             }
             // The parameter order must follow GeocodeAddress: Address, Accuracy, AccountCode,
             // LicenseKey, MachineId.
             this.InvokeAsync("GeocodeAddress", new object[] {
                         Address,
                         Accuracy,
                         AccountCode,
                         LicenseKey,
                         MachineId}, this.GeocodeAddressOperationCompleted, userState);
         }
        
         /// <summary>
         /// Turns the raw completion into GeocodeAddressCompletedEventArgs and raises
         /// GeocodeAddressCompleted.
         /// </summary>
         private void OnGeocodeAddressOperationCompleted(object arg) {
             if ((this.GeocodeAddressCompleted != null)) {
                 System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                 this.GeocodeAddressCompleted(this, new GeocodeAddressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
             }
         }
        
         /// <remarks/>
         [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/GeocodeAddress_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
         public System.Data.DataSet GeocodeAddress_DataSet(string Address, string Accuracy, string AccountCode, string LicenseKey, string MachineId) {
             // DataSet form of the free-text address geocode, with the same five arguments.
             object[] results = this.Invoke("GeocodeAddress_DataSet", new object[] {
                         Address,
                         Accuracy,
                         AccountCode,
                         LicenseKey,
                         MachineId});
             // Only element 0 of the reply is used.
             return ((System.Data.DataSet)(results[0]));
         }
        
         /// <remarks/>
         public void GeocodeAddress_DataSetAsync(string Address, string Accuracy, string AccountCode, string LicenseKey, string MachineId) {
             // Forwards with null state.
             this.GeocodeAddress_DataSetAsync(Address, Accuracy, AccountCode, LicenseKey, MachineId, null);
         }
        
         /// <remarks/>
         public void GeocodeAddress_DataSetAsync(string Address, string Accuracy, string AccountCode, string LicenseKey, string MachineId, object userState) {
             if ((this.GeocodeAddress_DataSetOperationCompleted == null)) {
                 this.GeocodeAddress_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGeocodeAddress_DataSetOperationCompleted);
             }
             // Only the operation name differs from GeocodeAddressAsync, and it selects the
             // DataSet-returning action.
             this.InvokeAsync("GeocodeAddress_DataSet", new object[] {
                         Address,
                         Accuracy,
                         AccountCode,
                         LicenseKey,
                         MachineId}, this.GeocodeAddress_DataSetOperationCompleted, userState);
         }
        
         /// <summary>
         /// Raises GeocodeAddress_DataSetCompleted when someone is subscribed, and otherwise does
         /// nothing.
         /// </summary>
         private void OnGeocodeAddress_DataSetOperationCompleted(object arg) {
             if ((this.GeocodeAddress_DataSetCompleted != null)) {
                 System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                 this.GeocodeAddress_DataSetCompleted(this, new GeocodeAddress_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
             }
         }
        
         /// <remarks/>
         [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/Distance2", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
         public DistanceResults Distance2(string Origin, string Destination, string DistanceType, string Cost, string AccountCode, string LicenseKey, string MachineId) {
             // Seven arguments, the most of any call here: Origin, Destination, DistanceType and
             // Cost come first, then the three pass-through values, all as strings.
             object[] results = this.Invoke("Distance2", new object[] {
                         Origin,
                         Destination,
                         DistanceType,
                         Cost,
                         AccountCode,
                         LicenseKey,
                         MachineId});
             // The DistanceResults object is returned as received; no units or conversion are
             // applied on this side.
             return ((DistanceResults)(results[0]));
         }
        
         /// <remarks/>
         public void Distance2Async(string Origin, string Destination, string DistanceType, string Cost, string AccountCode, string LicenseKey, string MachineId) {
             // Null-state shortcut to Distance2Async.
             this.Distance2Async(Origin, Destination, DistanceType, Cost, AccountCode, LicenseKey, MachineId, null);
         }
        
         /// <remarks/>
         public void Distance2Async(string Origin, string Destination, string DistanceType, string Cost, string AccountCode, string LicenseKey, string MachineId, object userState) {
             // The delegate is created once and then reused by every Distance2Async call on this
             // client.
             if ((this.Distance2OperationCompleted == null)) {
                 this.Distance2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDistance2OperationCompleted);
             }
             // Seven positional values. Swapping Origin and Destination here would send a reversed
             // request without any error.
             this.InvokeAsync("Distance2", new object[] {
                         Origin,
                         Destination,
                         DistanceType,
                         Cost,
                         AccountCode,
                         LicenseKey,
                         MachineId}, this.Distance2OperationCompleted, userState);
         }
        
         /// <summary>
         /// Raises Distance2Completed with Results, Error, Cancelled and UserState taken from the
         /// raw args.
         /// </summary>
         private void OnDistance2OperationCompleted(object arg) {
             if ((this.Distance2Completed != null)) {
                 System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                 this.Distance2Completed(this, new Distance2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
             }
         }
        
         /// <remarks/>
         [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/Distance2_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
         public System.Data.DataSet Distance2_DataSet(string Origin, string Destination, string DistanceType, string Cost, string AccountCode, string LicenseKey, string MachineId) {
             // DataSet form of Distance2, with the same seven arguments in the same order.
             object[] results = this.Invoke("Distance2_DataSet", new object[] {
                         Origin,
                         Destination,
                         DistanceType,
                         Cost,
                         AccountCode,
                         LicenseKey,
                         MachineId});
             // Cast of element 0; null when the reply has no result.
             return ((System.Data.DataSet)(results[0]));
         }
        
         /// <remarks/>
         public void Distance2_DataSetAsync(string Origin, string Destination, string DistanceType, string Cost, string AccountCode, string LicenseKey, string MachineId) {
             // Null userState overload.
             this.Distance2_DataSetAsync(Origin, Destination, DistanceType, Cost, AccountCode, LicenseKey, MachineId, null);
         }
        
         /// <remarks/>
         public void Distance2_DataSetAsync(string Origin, string Destination, string DistanceType, string Cost, string AccountCode, string LicenseKey, string MachineId, object userState) {
             if ((this.Distance2_DataSetOperationCompleted == null)) {
                 this.Distance2_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDistance2_DataSetOperationCompleted);
             }
             // Matches Distance2Async except for the operation name and the callback field.
             this.InvokeAsync("Distance2_DataSet", new object[] {
                         Origin,
                         Destination,
                         DistanceType,
                         Cost,
                         AccountCode,
                         LicenseKey,
                         MachineId}, this.Distance2_DataSetOperationCompleted, userState);
         }
        
         /// <summary>
         /// Keeps DataSet replies on their own Distance2_DataSetCompleted event.
         /// </summary>
         private void OnDistance2_DataSetOperationCompleted(object arg) {
             if ((this.Distance2_DataSetCompleted != null)) {
                 System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                 this.Distance2_DataSetCompleted(this, new Distance2_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
             }
         }
        
         /// <remarks/>
         [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/BatchPostcodeChanges", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
         public BatchPostcodeChangesResults BatchPostcodeChanges(string[] Postcodes, string AccountCode, string LicenseKey) {
             // This is the only call that sends an array and the only one without MachineId. The
             // whole Postcodes array goes out in one request; nothing here splits it into batches.
             object[] results = this.Invoke("BatchPostcodeChanges", new object[] {
                         Postcodes,
                         AccountCode,
                         LicenseKey});
             // One BatchPostcodeChangesResults comes back for the whole array, not one result per
             // postcode.
             return ((BatchPostcodeChangesResults)(results[0]));
         }
        
         /// <remarks/>
         public void BatchPostcodeChangesAsync(string[] Postcodes, string AccountCode, string LicenseKey) {
             // Forwards with null state, so the completion cannot be matched to a request by
             // state.
             this.BatchPostcodeChangesAsync(Postcodes, AccountCode, LicenseKey, null);
         }
        
         /// <remarks/>
         public void BatchPostcodeChangesAsync(string[] Postcodes, string AccountCode, string LicenseKey, object userState) {
             // Created lazily and shared by every BatchPostcodeChangesAsync call on this instance.
             if ((this.BatchPostcodeChangesOperationCompleted == null)) {
                 this.BatchPostcodeChangesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBatchPostcodeChangesOperationCompleted);
             }
             // Three positional values. The array is passed by reference, so the caller should not
             // change it until the call has completed.
             this.InvokeAsync("BatchPostcodeChanges", new object[] {
                         Postcodes,
                         AccountCode,
                         LicenseKey}, this.BatchPostcodeChangesOperationCompleted, userState);
         }
        
         /// <summary>
         /// Raises BatchPostcodeChangesCompleted on the captured synchronization context.
         /// </summary>
         private void OnBatchPostcodeChangesOperationCompleted(object arg) {
             if ((this.BatchPostcodeChangesCompleted != null)) {
                 System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                 this.BatchPostcodeChangesCompleted(this, new BatchPostcodeChangesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
             }
         }
        
         /// <remarks/>
         [System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/BatchPostcodeChanges_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
         public System.Data.DataSet BatchPostcodeChanges_DataSet(string[] Postcodes, string AccountCode, string LicenseKey) {
             // The same batch request, with the reply as a DataSet instead of a typed result.
             object[] results = this.Invoke("BatchPostcodeChanges_DataSet", new object[] {
                         Postcodes,
                         AccountCode,
                         LicenseKey});
             // Element 0 holds the DataSet, or null when the reply carries none.
             return ((System.Data.DataSet)(results[0]));
         }
        
         /// <remarks/>
         public void BatchPostcodeChanges_DataSetAsync(string[] Postcodes, string AccountCode, string LicenseKey) {
             // Null-state overload for the DataSet batch call.
             this.BatchPostcodeChanges_DataSetAsync(Postcodes, AccountCode, LicenseKey, null);
         }
        
         /// <remarks/>
         public void BatchPostcodeChanges_DataSetAsync(string[] Postcodes, string AccountCode, string LicenseKey, object userState) {
             // One-time delegate creation for BatchPostcodeChanges_DataSet completions.
             if ((this.BatchPostcodeChanges_DataSetOperationCompleted == null)) {
                 this.BatchPostcodeChanges_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBatchPostcodeChanges_DataSetOperationCompleted);
             }
             // Same three arguments as the typed batch call; only the operation name differs.
             this.InvokeAsync("BatchPostcodeChanges_DataSet", new object[] {
                         Postcodes,
                         AccountCode,
                         LicenseKey}, this.BatchPostcodeChanges_DataSetOperationCompleted, userState);
         }
        
         /// <summary>
         /// The last completion bridge. With no subscriber to
         /// BatchPostcodeChanges_DataSetCompleted, the reply and any error are dropped.
         /// </summary>
         private void OnBatchPostcodeChanges_DataSetOperationCompleted(object arg) {
             if ((this.BatchPostcodeChanges_DataSetCompleted != null)) {
                 System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                 this.BatchPostcodeChanges_DataSetCompleted(this, new BatchPostcodeChanges_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
             }
         }
    }
}
