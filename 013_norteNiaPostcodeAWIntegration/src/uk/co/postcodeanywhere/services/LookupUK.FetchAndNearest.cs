/*
 * Calls remote SOAP operations for address lookup, free-text search, distance and nearest-location
 * queries, each in a blocking form and an event-based asynchronous form. A blocking method packs
 * its arguments into an object array in parameter order, passes it to the inherited Invoke with
 * the operation name, and casts the first returned element to its result type. Each pair of
 * asynchronous methods funnels into one overload. That overload creates a per-operation
 * SendOrPostCallback on first use, starts InvokeAsync with it, and later relays the completion to
 * that operation's Completed event inside a typed event-args object. Besides the inherited
 * protocol state, those per-operation callback fields are the only state these methods share.
 */
namespace norteNia.PostcodeAWIntegration.uk.co.postcodeanywhere.services {
	using System.Data;
	using System.Xml.Serialization;
	using System.Web.Services;
	using System.Web.Services.Protocols;
	using System.ComponentModel;

	public partial class LookupUK : System.Web.Services.Protocols.SoapHttpClientProtocol {

		/// <summary>
		/// The attribute binds this method to a document-literal, wrapped SOAP operation. The
		/// request element is named after the operation, each parameter becomes a child element in
		/// the given namespace, and the first argument is sent as the SOAP action, so editing any
		/// of these strings changes what goes on the wire.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByFreeText_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataSet ByFreeText_DataSet(string FreeText, string AccountCode, string LicenseKey, string MachineId) {
			// Invoke resolves this method by the name string to read its attribute and parameter
			// names. The string must therefore match the method name, and the array must follow
			// the parameter order exactly. A SOAP fault returned by the service is thrown from
			// here as an exception, not returned as a result.
			object[] results = this.Invoke("ByFreeText_DataSet", new object[] {
						FreeText,
						AccountCode,
						LicenseKey,
						MachineId});
			// With wrapped literal responses, the return value is the first element of the results
			// array. The DataSet's tables and columns come from the schema carried in the
			// response, not from anything defined in this code.
			return ((System.Data.DataSet)(results[0]));
		}

		/// <summary>
		/// Passes a null userState. The result still reaches the caller only through the
		/// ByFreeText_DataSetCompleted event, never as a return value.
		/// </summary>
		public void ByFreeText_DataSetAsync(string FreeText, string AccountCode, string LicenseKey, string MachineId) {
			this.ByFreeText_DataSetAsync(FreeText, AccountCode, LicenseKey, MachineId, null);
		}

		/// <summary>
		/// The userState is handed back unchanged as the completion event's UserState, so a caller
		/// running several lookups can match each result to its request. The same object is the key
		/// the inherited CancelAsync takes, so each call still in flight should get a distinct one.
		/// </summary>
		public void ByFreeText_DataSetAsync(string FreeText, string AccountCode, string LicenseKey, string MachineId, object userState) {
			// The delegate is built on the first asynchronous call and reused by later ones, so
			// repeated calls do not allocate a new callback each time.
			if ((this.ByFreeText_DataSetOperationCompleted == null)) {
				this.ByFreeText_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByFreeText_DataSetOperationCompleted);
			}
			// InvokeAsync returns at once. The base protocol captures the caller's synchronization
			// context, so a call started on a UI thread has its completion posted back to that
			// thread, not to a worker thread.
			this.InvokeAsync("ByFreeText_DataSet", new object[] {
						FreeText,
						AccountCode,
						LicenseKey,
						MachineId}, this.ByFreeText_DataSetOperationCompleted, userState);
		}

		/// <summary>
		/// Runs once for each finished asynchronous call, receiving the completion arguments that
		/// the base protocol built.
		/// </summary>
		private void OnByFreeText_DataSetOperationCompleted(object arg) {
			// With no subscriber, the outcome is discarded, including any error or cancellation,
			// and nothing is thrown.
			if ((this.ByFreeText_DataSetCompleted != null)) {
				// The base protocol hands this callback an InvokeCompletedEventArgs, which is what
				// makes the downcast valid.
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				// Copies the raw results, error, cancellation flag and user state into the
				// operation-specific args type that subscribers to this event expect.
				this.ByFreeText_DataSetCompleted(this, new ByFreeText_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <summary>
		/// Unlike the DataSet variant, this operation returns a CombinedResults object graph built
		/// by the XML serializer, and it adds two enum arguments.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/ByFreeText_Combined", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public CombinedResults ByFreeText_Combined(string FreeText, string AccountCode, string LicenseKey, string MachineId, enLanguage Language, enContentType ContentType) {
			// The serializer writes the two enums as XML enumeration text. Here they come after
			// the three credential strings, while the fetch operations further down put their
			// enums before the credentials, so each array must follow its own signature.
			object[] results = this.Invoke("ByFreeText_Combined", new object[] {
						FreeText,
						AccountCode,
						LicenseKey,
						MachineId,
						Language,
						ContentType});
			// A reference-type cast of null yields null, so a response without a result element
			// reaches the caller as null rather than as an exception.
			return ((CombinedResults)(results[0]));
		}

		/// <summary>
		/// Same null-userState shortcut as the other short overloads.
		/// </summary>
		public void ByFreeText_CombinedAsync(string FreeText, string AccountCode, string LicenseKey, string MachineId, enLanguage Language, enContentType ContentType) {
			this.ByFreeText_CombinedAsync(FreeText, AccountCode, LicenseKey, MachineId, Language, ContentType, null);
		}

		/// <summary>
		/// This argument array is built separately from the blocking method's array, so a change to
		/// the operation's parameters must be made in both places.
		/// </summary>
		public void ByFreeText_CombinedAsync(string FreeText, string AccountCode, string LicenseKey, string MachineId, enLanguage Language, enContentType ContentType, object userState) {
			if ((this.ByFreeText_CombinedOperationCompleted == null)) {
				// Binds the completion callback to OnByFreeText_CombinedOperationCompleted once;
				// every later call reuses it.
				this.ByFreeText_CombinedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnByFreeText_CombinedOperationCompleted);
			}
			// The callback passed here was guaranteed to be non-null by the check just above.
			this.InvokeAsync("ByFreeText_Combined", new object[] {
						FreeText,
						AccountCode,
						LicenseKey,
						MachineId,
						Language,
						ContentType}, this.ByFreeText_CombinedOperationCompleted, userState);
		}

		/// <summary>
		/// Relays a finished combined search to ByFreeText_CombinedCompleted subscribers.
		/// </summary>
		private void OnByFreeText_CombinedOperationCompleted(object arg) {
			if ((this.ByFreeText_CombinedCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				// Subscribers receive the error and cancellation state next to the results, so a
				// handler must check both before using the result.
				this.ByFreeText_CombinedCompleted(this, new ByFreeText_CombinedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <summary>
		/// This variant takes Language and ContentType as plain strings, not enums. They are sent
		/// exactly as given, with no check on the client side that they hold values the service
		/// accepts.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/FetchAddress_Simple", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public AddressResults FetchAddress_Simple(string Id, string Language, string ContentType, string AccountCode, string LicenseKey, string MachineId) {
			// The order is Id, the two option strings, then the three credentials, matching the
			// parameter list above.
			object[] results = this.Invoke("FetchAddress_Simple", new object[] {
						Id,
						Language,
						ContentType,
						AccountCode,
						LicenseKey,
						MachineId});
			// Casts the first result element to AddressResults, the same result type that
			// FetchAddress and the FastAddress operations return.
			return ((AddressResults)(results[0]));
		}

		public void FetchAddress_SimpleAsync(string Id, string Language, string ContentType, string AccountCode, string LicenseKey, string MachineId) {
			// Forwards with a null userState.
			this.FetchAddress_SimpleAsync(Id, Language, ContentType, AccountCode, LicenseKey, MachineId, null);
		}

		/// <summary>
		/// The string option parameters stay strings in the asynchronous form as well, so the two
		/// forms send identical payloads for the same inputs.
		/// </summary>
		public void FetchAddress_SimpleAsync(string Id, string Language, string ContentType, string AccountCode, string LicenseKey, string MachineId, object userState) {
			if ((this.FetchAddress_SimpleOperationCompleted == null)) {
				// Created on the first asynchronous call and kept for the lifetime of this proxy
				// instance.
				this.FetchAddress_SimpleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFetchAddress_SimpleOperationCompleted);
			}
			// The array order must match the blocking method's array, because both are bound to
			// the same operation definition.
			this.InvokeAsync("FetchAddress_Simple", new object[] {
						Id,
						Language,
						ContentType,
						AccountCode,
						LicenseKey,
						MachineId}, this.FetchAddress_SimpleOperationCompleted, userState);
		}

		/// <summary>
		/// Relays the finished call to FetchAddress_SimpleCompleted, dropping it if nobody
		/// subscribed.
		/// </summary>
		private void OnFetchAddress_SimpleOperationCompleted(object arg) {
			if ((this.FetchAddress_SimpleCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.FetchAddress_SimpleCompleted(this, new FetchAddress_SimpleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <summary>
		/// The typed counterpart of FetchAddress_Simple. Language and ContentType are enums here,
		/// so only declared values can be passed.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/FetchAddress", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public AddressResults FetchAddress(string Id, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId) {
			// Enum values sit between Id and the credentials. Moving them would send each value
			// under the wrong element name without any error on the client side.
			object[] results = this.Invoke("FetchAddress", new object[] {
						Id,
						Language,
						ContentType,
						AccountCode,
						LicenseKey,
						MachineId});
			// Returns null when the response carries no result, with no exception from the cast
			// itself.
			return ((AddressResults)(results[0]));
		}

		public void FetchAddressAsync(string Id, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId) {
			// Null userState shortcut; the result arrives through FetchAddressCompleted.
			this.FetchAddressAsync(Id, Language, ContentType, AccountCode, LicenseKey, MachineId, null);
		}

		/// <summary>
		/// A non-null userState also lets the inherited CancelAsync stop this particular request.
		/// </summary>
		public void FetchAddressAsync(string Id, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId, object userState) {
			if ((this.FetchAddressOperationCompleted == null)) {
				this.FetchAddressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFetchAddressOperationCompleted);
			}
			// Starts the request and returns at once; any transport or SOAP error is reported
			// later through the event args, not thrown here.
			this.InvokeAsync("FetchAddress", new object[] {
						Id,
						Language,
						ContentType,
						AccountCode,
						LicenseKey,
						MachineId}, this.FetchAddressOperationCompleted, userState);
		}

		/// <summary>
		/// Delivers FetchAddress results to subscribers wrapped in FetchAddressCompletedEventArgs.
		/// </summary>
		private void OnFetchAddressOperationCompleted(object arg) {
			if ((this.FetchAddressCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.FetchAddressCompleted(this, new FetchAddressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <summary>
		/// Same inputs as FetchAddress plus an Options string that is placed last, after MachineId.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/FetchAddress2", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public AddressResults FetchAddress2(string Id, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId, string Options) {
			// Options has to stay the final array element so that it lines up with the last
			// parameter of the operation.
			object[] results = this.Invoke("FetchAddress2", new object[] {
						Id,
						Language,
						ContentType,
						AccountCode,
						LicenseKey,
						MachineId,
						Options});
			// Returns AddressResults, the same type as FetchAddress, so callers can switch between
			// the two without changing how they read results.
			return ((AddressResults)(results[0]));
		}

		public void FetchAddress2Async(string Id, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId, string Options) {
			// Passes Options through unchanged and adds a null userState.
			this.FetchAddress2Async(Id, Language, ContentType, AccountCode, LicenseKey, MachineId, Options, null);
		}

		public void FetchAddress2Async(string Id, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId, string Options, object userState) {
			if ((this.FetchAddress2OperationCompleted == null)) {
				// Uses its own callback field, separate from FetchAddress's, so completions of the
				// two operations never share a handler.
				this.FetchAddress2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnFetchAddress2OperationCompleted);
			}
			// Eight arguments in total: the seven sent by the blocking call plus the userState
			// kept on the client side.
			this.InvokeAsync("FetchAddress2", new object[] {
						Id,
						Language,
						ContentType,
						AccountCode,
						LicenseKey,
						MachineId,
						Options}, this.FetchAddress2OperationCompleted, userState);
		}

		/// <summary>
		/// Relays to FetchAddress2Completed only when that event has subscribers.
		/// </summary>
		private void OnFetchAddress2OperationCompleted(object arg) {
			if ((this.FetchAddress2Completed != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.FetchAddress2Completed(this, new FetchAddress2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <summary>
		/// Takes a postcode and a building string in place of an Id, with the trailing Options
		/// string as in FetchAddress2.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/FastAddress2", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public AddressResults FastAddress2(string Postcode, string Building, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId, string Options) {
			// Postcode and Building lead the array, followed by the enums, the credentials and
			// finally Options.
			object[] results = this.Invoke("FastAddress2", new object[] {
						Postcode,
						Building,
						Language,
						ContentType,
						AccountCode,
						LicenseKey,
						MachineId,
						Options});
			// The response is cast directly to AddressResults without any further checking.
			return ((AddressResults)(results[0]));
		}

		public void FastAddress2Async(string Postcode, string Building, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId, string Options) {
			// Null userState shortcut for the FastAddress2 operation.
			this.FastAddress2Async(Postcode, Building, Language, ContentType, AccountCode, LicenseKey, MachineId, Options, null);
		}

		public void FastAddress2Async(string Postcode, string Building, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId, string Options, object userState) {
			// Built once per proxy instance and then shared by every later FastAddress2Async call.
			if ((this.FastAddress2OperationCompleted == null)) {
				this.FastAddress2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnFastAddress2OperationCompleted);
			}
			// The array mirrors the blocking FastAddress2 array element for element.
			this.InvokeAsync("FastAddress2", new object[] {
						Postcode,
						Building,
						Language,
						ContentType,
						AccountCode,
						LicenseKey,
						MachineId,
						Options}, this.FastAddress2OperationCompleted, userState);
		}

		/// <summary>
		/// Wraps the base completion arguments in FastAddress2CompletedEventArgs for subscribers.
		/// </summary>
		private void OnFastAddress2OperationCompleted(object arg) {
			if ((this.FastAddress2Completed != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.FastAddress2Completed(this, new FastAddress2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <summary>
		/// FastAddress2 without the trailing Options argument; it ends with the three credentials.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/FastAddress", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public AddressResults FastAddress(string Postcode, string Building, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId) {
			// The seven values follow the parameter order above, with MachineId last.
			object[] results = this.Invoke("FastAddress", new object[] {
						Postcode,
						Building,
						Language,
						ContentType,
						AccountCode,
						LicenseKey,
						MachineId});
			// A null result reaches the caller unchanged.
			return ((AddressResults)(results[0]));
		}

		public void FastAddressAsync(string Postcode, string Building, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId) {
			this.FastAddressAsync(Postcode, Building, Language, ContentType, AccountCode, LicenseKey, MachineId, null);
		}

		/// <summary>
		/// Completion arrives through FastAddressCompleted, together with the userState given here.
		/// </summary>
		public void FastAddressAsync(string Postcode, string Building, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId, object userState) {
			if ((this.FastAddressOperationCompleted == null)) {
				this.FastAddressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFastAddressOperationCompleted);
			}
			this.InvokeAsync("FastAddress", new object[] {
						Postcode,
						Building,
						Language,
						ContentType,
						AccountCode,
						LicenseKey,
						MachineId}, this.FastAddressOperationCompleted, userState);
		}

		/// <summary>
		/// Relays to FastAddressCompleted subscribers; with none, the outcome is dropped.
		/// </summary>
		private void OnFastAddressOperationCompleted(object arg) {
			if ((this.FastAddressCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.FastAddressCompleted(this, new FastAddressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <summary>
		/// Same arguments as FetchAddress, but the response is read into a DataSet instead of
		/// AddressResults.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/FetchAddress_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataSet FetchAddress_DataSet(string Id, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId) {
			// The operation name selects the DataSet-returning variant, and it must match this
			// method's name for Invoke to find the attribute.
			object[] results = this.Invoke("FetchAddress_DataSet", new object[] {
						Id,
						Language,
						ContentType,
						AccountCode,
						LicenseKey,
						MachineId});
			// The DataSet's tables are whatever the response schema declares; nothing in this
			// class fixes their layout.
			return ((System.Data.DataSet)(results[0]));
		}

		public void FetchAddress_DataSetAsync(string Id, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId) {
			this.FetchAddress_DataSetAsync(Id, Language, ContentType, AccountCode, LicenseKey, MachineId, null);
		}

		public void FetchAddress_DataSetAsync(string Id, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId, object userState) {
			// Lazily creates the callback shared by all FetchAddress_DataSetAsync calls.
			if ((this.FetchAddress_DataSetOperationCompleted == null)) {
				this.FetchAddress_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFetchAddress_DataSetOperationCompleted);
			}
			this.InvokeAsync("FetchAddress_DataSet", new object[] {
						Id,
						Language,
						ContentType,
						AccountCode,
						LicenseKey,
						MachineId}, this.FetchAddress_DataSetOperationCompleted, userState);
		}

		/// <summary>
		/// Relays to FetchAddress_DataSetCompleted subscribers when there are any.
		/// </summary>
		private void OnFetchAddress_DataSetOperationCompleted(object arg) {
			if ((this.FetchAddress_DataSetCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.FetchAddress_DataSetCompleted(this, new FetchAddress_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <summary>
		/// The postcode-and-building lookup in DataSet form, taking the same arguments as
		/// FastAddress.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/FastAddress_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataSet FastAddress_DataSet(string Postcode, string Building, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId) {
			// Postcode and Building come first, then the enums and the credentials.
			object[] results = this.Invoke("FastAddress_DataSet", new object[] {
						Postcode,
						Building,
						Language,
						ContentType,
						AccountCode,
						LicenseKey,
						MachineId});
			// As with the other DataSet operations, the table layout comes from the response.
			return ((System.Data.DataSet)(results[0]));
		}

		public void FastAddress_DataSetAsync(string Postcode, string Building, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId) {
			this.FastAddress_DataSetAsync(Postcode, Building, Language, ContentType, AccountCode, LicenseKey, MachineId, null);
		}

		public void FastAddress_DataSetAsync(string Postcode, string Building, enLanguage Language, enContentType ContentType, string AccountCode, string LicenseKey, string MachineId, object userState) {
			// The callback is created on the first call only and reused afterwards.
			if ((this.FastAddress_DataSetOperationCompleted == null)) {
				this.FastAddress_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFastAddress_DataSetOperationCompleted);
			}
			this.InvokeAsync("FastAddress_DataSet", new object[] {
						Postcode,
						Building,
						Language,
						ContentType,
						AccountCode,
						LicenseKey,
						MachineId}, this.FastAddress_DataSetOperationCompleted, userState);
		}

		/// <summary>
		/// Relays to FastAddress_DataSetCompleted when it has subscribers.
		/// </summary>
		private void OnFastAddress_DataSetOperationCompleted(object arg) {
			if ((this.FastAddress_DataSetCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.FastAddress_DataSetCompleted(this, new FastAddress_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <summary>
		/// Sends two location strings and returns a single number. How the service reads those
		/// strings is not decided here; they are sent as given.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/Distance", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public double Distance(string Origin, string Destination, string AccountCode, string LicenseKey, string MachineId) {
			// Only five arguments are sent: the two locations and the three credentials, with no
			// language or content-type options.
			object[] results = this.Invoke("Distance", new object[] {
						Origin,
						Destination,
						AccountCode,
						LicenseKey,
						MachineId});
			// The first result element is a boxed double. The cast is an unboxing conversion, so
			// it must name exactly the type the serializer produced from this method's declared
			// return type.
			return ((double)(results[0]));
		}

		public void DistanceAsync(string Origin, string Destination, string AccountCode, string LicenseKey, string MachineId) {
			this.DistanceAsync(Origin, Destination, AccountCode, LicenseKey, MachineId, null);
		}

		/// <summary>
		/// The double result reaches subscribers through DistanceCompletedEventArgs, not as a
		/// return value.
		/// </summary>
		public void DistanceAsync(string Origin, string Destination, string AccountCode, string LicenseKey, string MachineId, object userState) {
			if ((this.DistanceOperationCompleted == null)) {
				this.DistanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDistanceOperationCompleted);
			}
			this.InvokeAsync("Distance", new object[] {
						Origin,
						Destination,
						AccountCode,
						LicenseKey,
						MachineId}, this.DistanceOperationCompleted, userState);
		}

		/// <summary>
		/// Relays to DistanceCompleted; without subscribers the computed distance is discarded.
		/// </summary>
		private void OnDistanceOperationCompleted(object arg) {
			if ((this.DistanceCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.DistanceCompleted(this, new DistanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <summary>
		/// Takes integer easting and northing, double latitude and longitude, and an enum datum.
		/// Value types cannot be null, so all five are always serialized, and a caller that has
		/// only one coordinate pair still sends zeros for the other.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/NearestPostcode", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public NearestResults NearestPostcode(int Easting, int Northing, double Latitude, double Longitude, enDatum Datum, string AccountCode, string LicenseKey, string MachineId) {
			// Coordinates come before the datum and the credentials; swapping Easting and Northing
			// would go unnoticed on this side, since both are plain ints.
			object[] results = this.Invoke("NearestPostcode", new object[] {
						Easting,
						Northing,
						Latitude,
						Longitude,
						Datum,
						AccountCode,
						LicenseKey,
						MachineId});
			// Returns NearestResults, the same type the Nearest operation returns.
			return ((NearestResults)(results[0]));
		}

		public void NearestPostcodeAsync(int Easting, int Northing, double Latitude, double Longitude, enDatum Datum, string AccountCode, string LicenseKey, string MachineId) {
			this.NearestPostcodeAsync(Easting, Northing, Latitude, Longitude, Datum, AccountCode, LicenseKey, MachineId, null);
		}

		/// <summary>
		/// The asynchronous form sends the same coordinate fields as the blocking call, so the same
		/// zero-filled values go out for any pair the caller does not supply.
		/// </summary>
		public void NearestPostcodeAsync(int Easting, int Northing, double Latitude, double Longitude, enDatum Datum, string AccountCode, string LicenseKey, string MachineId, object userState) {
			if ((this.NearestPostcodeOperationCompleted == null)) {
				this.NearestPostcodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNearestPostcodeOperationCompleted);
			}
			// The array mirrors the blocking call, with userState held back on the client side.
			this.InvokeAsync("NearestPostcode", new object[] {
						Easting,
						Northing,
						Latitude,
						Longitude,
						Datum,
						AccountCode,
						LicenseKey,
						MachineId}, this.NearestPostcodeOperationCompleted, userState);
		}

		/// <summary>
		/// Relays to NearestPostcodeCompleted subscribers.
		/// </summary>
		private void OnNearestPostcodeOperationCompleted(object arg) {
			if ((this.NearestPostcodeCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.NearestPostcodeCompleted(this, new NearestPostcodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <summary>
		/// The DataSet form of NearestPostcode, with identical arguments.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/NearestPostcode_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataSet NearestPostcode_DataSet(int Easting, int Northing, double Latitude, double Longitude, enDatum Datum, string AccountCode, string LicenseKey, string MachineId) {
			// Eight values in the same order as NearestPostcode, sent under the DataSet variant's
			// operation name.
			object[] results = this.Invoke("NearestPostcode_DataSet", new object[] {
						Easting,
						Northing,
						Latitude,
						Longitude,
						Datum,
						AccountCode,
						LicenseKey,
						MachineId});
			// Returns the DataSet as deserialized from the response.
			return ((System.Data.DataSet)(results[0]));
		}

		public void NearestPostcode_DataSetAsync(int Easting, int Northing, double Latitude, double Longitude, enDatum Datum, string AccountCode, string LicenseKey, string MachineId) {
			this.NearestPostcode_DataSetAsync(Easting, Northing, Latitude, Longitude, Datum, AccountCode, LicenseKey, MachineId, null);
		}

		public void NearestPostcode_DataSetAsync(int Easting, int Northing, double Latitude, double Longitude, enDatum Datum, string AccountCode, string LicenseKey, string MachineId, object userState) {
			// The callback is created once and reused across NearestPostcode_DataSetAsync calls.
			if ((this.NearestPostcode_DataSetOperationCompleted == null)) {
				this.NearestPostcode_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNearestPostcode_DataSetOperationCompleted);
			}
			this.InvokeAsync("NearestPostcode_DataSet", new object[] {
						Easting,
						Northing,
						Latitude,
						Longitude,
						Datum,
						AccountCode,
						LicenseKey,
						MachineId}, this.NearestPostcode_DataSetOperationCompleted, userState);
		}

		/// <summary>
		/// Relays to NearestPostcode_DataSetCompleted when it has subscribers.
		/// </summary>
		private void OnNearestPostcode_DataSetOperationCompleted(object arg) {
			if ((this.NearestPostcode_DataSetCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.NearestPostcode_DataSetCompleted(this, new NearestPostcode_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <summary>
		/// Sends one origin string, an array of destination strings, a unit enum and an integer
		/// item count, and returns NearestResults.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/Nearest", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public NearestResults Nearest(string Origin, string[] Destinations, enUnitType Units, int Items, string AccountCode, string LicenseKey, string MachineId) {
			// Destinations travels as one array argument; the serializer writes its elements in
			// array order as children of a single parameter element.
			object[] results = this.Invoke("Nearest", new object[] {
						Origin,
						Destinations,
						Units,
						Items,
						AccountCode,
						LicenseKey,
						MachineId});
			// The returned object is cast directly, so a missing result arrives as null.
			return ((NearestResults)(results[0]));
		}

		public void NearestAsync(string Origin, string[] Destinations, enUnitType Units, int Items, string AccountCode, string LicenseKey, string MachineId) {
			this.NearestAsync(Origin, Destinations, Units, Items, AccountCode, LicenseKey, MachineId, null);
		}

		/// <summary>
		/// The Destinations array is referenced by the argument array, not copied, so changing it
		/// before the request is serialized could alter what is sent.
		/// </summary>
		public void NearestAsync(string Origin, string[] Destinations, enUnitType Units, int Items, string AccountCode, string LicenseKey, string MachineId, object userState) {
			if ((this.NearestOperationCompleted == null)) {
				this.NearestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNearestOperationCompleted);
			}
			// Same argument order as the blocking Nearest call, with Units and Items between the
			// destinations and the credentials.
			this.InvokeAsync("Nearest", new object[] {
						Origin,
						Destinations,
						Units,
						Items,
						AccountCode,
						LicenseKey,
						MachineId}, this.NearestOperationCompleted, userState);
		}

		/// <summary>
		/// Relays to NearestCompleted subscribers with the results, error and cancellation state.
		/// </summary>
		private void OnNearestOperationCompleted(object arg) {
			if ((this.NearestCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.NearestCompleted(this, new NearestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}

		/// <summary>
		/// The DataSet form of Nearest, taking the same origin, destinations, units and item count.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("PostcodeAnywhere2/Nearest_DataSet", RequestNamespace="PostcodeAnywhere2", ResponseNamespace="PostcodeAnywhere2", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
		public System.Data.DataSet Nearest_DataSet(string Origin, string[] Destinations, enUnitType Units, int Items, string AccountCode, string LicenseKey, string MachineId) {
			// Only the operation name differs from the Nearest array; the values and their order
			// are identical.
			object[] results = this.Invoke("Nearest_DataSet", new object[] {
						Origin,
						Destinations,
						Units,
						Items,
						AccountCode,
						LicenseKey,
						MachineId});
			// The DataSet layout is set by the response's schema.
			return ((System.Data.DataSet)(results[0]));
		}

		public void Nearest_DataSetAsync(string Origin, string[] Destinations, enUnitType Units, int Items, string AccountCode, string LicenseKey, string MachineId) {
			this.Nearest_DataSetAsync(Origin, Destinations, Units, Items, AccountCode, LicenseKey, MachineId, null);
		}

		public void Nearest_DataSetAsync(string Origin, string[] Destinations, enUnitType Units, int Items, string AccountCode, string LicenseKey, string MachineId, object userState) {
			// The last lazily created callback field, following the same first-use pattern as
			// every other operation here.
			if ((this.Nearest_DataSetOperationCompleted == null)) {
				this.Nearest_DataSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNearest_DataSetOperationCompleted);
			}
			// Starts the request and returns at once; the outcome comes back through
			// Nearest_DataSetCompleted.
			this.InvokeAsync("Nearest_DataSet", new object[] {
						Origin,
						Destinations,
						Units,
						Items,
						AccountCode,
						LicenseKey,
						MachineId}, this.Nearest_DataSetOperationCompleted, userState);
		}

		/// <summary>
		/// Delivers the DataSet result, error and cancellation state to Nearest_DataSetCompleted
		/// subscribers, or drops them when there are none.
		/// </summary>
		private void OnNearest_DataSetOperationCompleted(object arg) {
			if ((this.Nearest_DataSetCompleted != null)) {
				System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
				this.Nearest_DataSetCompleted(this, new Nearest_DataSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
	}
}
