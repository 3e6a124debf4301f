/*
 * Defines, for each LookupUK operation, a completion delegate and an event-arguments class that
 * carries the call's outcome to its handlers. Each constructor keeps the raw results array and
 * hands the exception, the cancel flag and the caller's state token to AsyncCompletedEventArgs.
 * Reading a Result property first calls RaiseExceptionIfNecessary, so a failed or cancelled call
 * throws there instead of yielding a value. Many operations come as a pair: a form returning a
 * typed results object and a _DataSet form returning a System.Data.DataSet, and some add a
 * _Combined form returning CombinedResults.
 */
namespace norteNia.PostcodeAWIntegration.uk.co.postcodeanywhere.services {
    
    // Completion delegates and event arguments of the LookupUK events; Result is element 0 of the
    // call's results, typed as the operation's return value.
    
    public delegate void BrowseCompletedEventHandler(object sender, BrowseCompletedEventArgs e);
    
    public partial class BrowseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// The array is stored as passed, not copied; Browse's arguments have no Result member, so
        /// handlers see only Error, Cancelled and UserState.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Internal, so code outside this assembly cannot create these arguments; the base
        /// constructor turns exception, cancelled and userState into the public Error, Cancelled
        /// and UserState.
        /// </summary>
        internal BrowseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <summary>
    /// Sender is the object raising the event; as with any delegate, several handlers can be
    /// combined and are run in the order they were added.
    /// </summary>
    public delegate void Browse_DataSetCompletedEventHandler(object sender, Browse_DataSetCompletedEventArgs e);
    
    public partial class Browse_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// Like Browse, this class has no Result member, so a handler learns only whether the call
        /// failed or was cancelled and which state token it carried.
        /// </summary>
        internal Browse_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <summary>
    /// A ByArea handler can read UserState to match this completion to the call that started it
    /// when several ByArea calls overlap.
    /// </summary>
    public delegate void ByAreaCompletedEventHandler(object sender, ByAreaCompletedEventArgs e);
    
    public partial class ByAreaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// Whatever exception is passed becomes Error unchanged; a non-null value is what makes the
        /// base class's RaiseExceptionIfNecessary throw.
        /// </summary>
        internal ByAreaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
    }
    
    /// <summary>
    /// Handlers of ByArea_DataSet, like those of ByArea, get no typed result, only the members of
    /// the base class.
    /// </summary>
    public delegate void ByArea_DataSetCompletedEventHandler(object sender, ByArea_DataSetCompletedEventArgs e);
    
    public partial class ByArea_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ByArea_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            // Assigns by reference: these arguments and whoever built the array share one
            // object[].
            this.results = results;
        }
    }
    
    /// <summary>
    /// ByPostcode handlers get arguments whose Result is an InterimResults, while
    /// ByPostcode_DataSet handlers get a DataSet.
    /// </summary>
    public delegate void ByPostcodeCompletedEventHandler(object sender, ByPostcodeCompletedEventArgs e);
    
    public partial class ByPostcodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ByPostcodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Read-only and recomputed on every read: each access repeats the error check and the
        /// cast, and nothing is cached.
        /// </summary>
        public InterimResults Result {
            get {
                // Throws TargetInvocationException wrapping Error when the call failed, and
                // InvalidOperationException when it was cancelled; test Error and Cancelled first
                // to avoid the throw.
                this.RaiseExceptionIfNecessary();
                // Runs only after the check passes; a null element gives a null Result, an element
                // of another type throws InvalidCastException, and an empty array throws
                // IndexOutOfRangeException.
                return ((InterimResults)(this.results[0]));
            }
        }
    }
    
    public delegate void ByPostcode_DataSetCompletedEventHandler(object sender, ByPostcode_DataSetCompletedEventArgs e);
    
    public partial class ByPostcode_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ByPostcode_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Typed as System.Data.DataSet, so a handler reads tables rather than a results object; a
        /// null element comes back as null, so check before reading Tables.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null results array would throw NullReferenceException here, but because the
                // check runs first, a call with Error set throws that error, wrapped, instead.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void ByPostcode_CombinedCompletedEventHandler(object sender, ByPostcode_CombinedCompletedEventArgs e);
    
    public partial class ByPostcode_CombinedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Holds the results handed to the constructor; only Result reads it, and only element 0.
        /// </summary>
        private object[] results;
        
        internal ByPostcode_CombinedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// CombinedResults, a third result type beside the InterimResults of ByPostcode and the
        /// DataSet of ByPostcode_DataSet.
        /// </summary>
        public CombinedResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CombinedResults)(this.results[0]));
            }
        }
    }
    
    public delegate void ByPostcodeFilteredCompletedEventHandler(object sender, ByPostcodeFilteredCompletedEventArgs e);
    
    public partial class ByPostcodeFilteredCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// Internal constructor: handlers receive these arguments from the raising code, and code
        /// outside this assembly cannot build them.
        /// </summary>
        internal ByPostcodeFilteredCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public InterimResults Result {
            get {
                // Throws before the cast when Cancelled is true, even if the results array holds a
                // value.
                this.RaiseExceptionIfNecessary();
                return ((InterimResults)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// The DataSet counterpart of ByPostcodeFiltered; its handler gets a DataSet in Result instead
    /// of InterimResults.
    /// </summary>
    public delegate void ByPostcodeFiltered_DataSetCompletedEventHandler(object sender, ByPostcodeFiltered_DataSetCompletedEventArgs e);
    
    public partial class ByPostcodeFiltered_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ByPostcodeFiltered_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A reference cast: the DataSet returned is the very object the array holds, so
                // changes a handler makes to its tables are seen by anyone else holding it.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void ByCoordinatesCompletedEventHandler(object sender, ByCoordinatesCompletedEventArgs e);
    
    public partial class ByCoordinatesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ByCoordinatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// When Error is set, reading this throws TargetInvocationException whose InnerException is
        /// that Error, which is where a handler finds the real cause.
        /// </summary>
        public InterimResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((InterimResults)(this.results[0]));
            }
        }
    }
    
    public delegate void ByCoordinates_DataSetCompletedEventHandler(object sender, ByCoordinates_DataSetCompletedEventArgs e);
    
    public partial class ByCoordinates_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// Whatever object is passed as userState, null included, appears unchanged as UserState.
        /// </summary>
        internal ByCoordinates_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                // Without this check a cancelled call would hand back whatever element 0 holds as
                // if it were a finished result.
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// A method needs ByOutcodeCompletedEventArgs as its second parameter to match this delegate; a
    /// handler written for another operation's arguments does not fit.
    /// </summary>
    public delegate void ByOutcodeCompletedEventHandler(object sender, ByOutcodeCompletedEventArgs e);
    
    public partial class ByOutcodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ByOutcodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public InterimResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null element yields a null InterimResults, so a handler should test Result
                // before using its members.
                return ((InterimResults)(this.results[0]));
            }
        }
    }
    
    public delegate void ByOutcode_DataSetCompletedEventHandler(object sender, ByOutcode_DataSetCompletedEventArgs e);
    
    public partial class ByOutcode_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ByOutcode_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Like every Result getter in this group, this throws on a failed or cancelled call
        /// instead of returning null.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void ByOrganisationCompletedEventHandler(object sender, ByOrganisationCompletedEventArgs e);
    
    public partial class ByOrganisationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// Nothing checks the array's length or element types here, so a malformed array surfaces
        /// only when Result is read.
        /// </summary>
        internal ByOrganisationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public InterimResults Result {
            get {
                // The cast does not convert: element 0 must already be an InterimResults or a type
                // derived from it.
                this.RaiseExceptionIfNecessary();
                return ((InterimResults)(this.results[0]));
            }
        }
    }
    
    public delegate void ByOrganisation_DataSetCompletedEventHandler(object sender, ByOrganisation_DataSetCompletedEventArgs e);
    
    public partial class ByOrganisation_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Private and set only in the constructor; the class offers no way to replace it
        /// afterwards.
        /// </summary>
        private object[] results;
        
        internal ByOrganisation_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A DataSet subclass in element 0 passes this cast unchanged.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// The third form of ByOrganisation; its arguments return CombinedResults rather than
    /// InterimResults or DataSet.
    /// </summary>
    public delegate void ByOrganisation_CombinedCompletedEventHandler(object sender, ByOrganisation_CombinedCompletedEventArgs e);
    
    public partial class ByOrganisation_CombinedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ByOrganisation_CombinedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CombinedResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Throws InvalidCastException if element 0 holds, for example, an InterimResults
                // instead of a CombinedResults.
                return ((CombinedResults)(this.results[0]));
            }
        }
    }
    
    public delegate void ByStreetCompletedEventHandler(object sender, ByStreetCompletedEventArgs e);
    
    public partial class ByStreetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// Passes exception, cancelled and userState straight to the base; only results is kept by
        /// this class.
        /// </summary>
        internal ByStreetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public InterimResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A completed ByStreet call returns its InterimResults here; a cancelled one
                // throws InvalidOperationException instead.
                return ((InterimResults)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Handler delegate for ByStreet_Dataset, whose Result is a DataSet rather than the
    /// InterimResults of ByStreet.
    /// </summary>
    public delegate void ByStreet_DatasetCompletedEventHandler(object sender, ByStreet_DatasetCompletedEventArgs e);
    
    public partial class ByStreet_DatasetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ByStreet_DatasetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Reading Result twice performs the check and the cast twice, and both reads
                // return the same DataSet object.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void ByStreetFilteredCompletedEventHandler(object sender, ByStreetFilteredCompletedEventArgs e);
    
    public partial class ByStreetFilteredCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ByStreetFilteredCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// The check runs on every read, so a handler that catches the exception once meets it
        /// again on the next read.
        /// </summary>
        public InterimResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((InterimResults)(this.results[0]));
            }
        }
    }
    
    public delegate void ByStreetFiltered_DatasetCompletedEventHandler(object sender, ByStreetFiltered_DatasetCompletedEventArgs e);
    
    public partial class ByStreetFiltered_DatasetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// The constructor accepts a null array; the failure shows up only later, as
        /// NullReferenceException, when Result indexes it.
        /// </summary>
        internal ByStreetFiltered_DatasetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                // Error is tested before Cancelled, so a call that failed and was also flagged
                // cancelled reports the wrapped error.
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Completion delegate for ByStreet_Combined, whose arguments carry CombinedResults.
    /// </summary>
    public delegate void ByStreet_CombinedCompletedEventHandler(object sender, ByStreet_CombinedCompletedEventArgs e);
    
    public partial class ByStreet_CombinedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ByStreet_CombinedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CombinedResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null element gives a null Result; the getter does not tell an absent result
                // apart from a null one.
                return ((CombinedResults)(this.results[0]));
            }
        }
    }
    
    public delegate void ByBuildingCompletedEventHandler(object sender, ByBuildingCompletedEventArgs e);
    
    public partial class ByBuildingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ByBuildingCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// The TargetInvocationException thrown for a failed ByBuilding call carries the call's
        /// exception in InnerException.
        /// </summary>
        public InterimResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((InterimResults)(this.results[0]));
            }
        }
    }
    
    public delegate void ByBuilding_DatasetCompletedEventHandler(object sender, ByBuilding_DatasetCompletedEventArgs e);
    
    public partial class ByBuilding_DatasetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Kept by reference, so the array must stay unchanged after the arguments are raised if
        /// handlers are to see the original result.
        /// </summary>
        private object[] results;
        
        internal ByBuilding_DatasetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // When Cancelled is true this throws InvalidOperationException whatever element 0
                // holds.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void ByBuilding_CombinedCompletedEventHandler(object sender, ByBuilding_CombinedCompletedEventArgs e);
    
    public partial class ByBuilding_CombinedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// Takes the same four parameters as every constructor in this group, in the order results,
        /// exception, cancelled, userState.
        /// </summary>
        internal ByBuilding_CombinedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CombinedResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // CombinedResults, the type shared by all _Combined forms; an element of another
                // type throws InvalidCastException.
                return ((CombinedResults)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Delegate for ByStreetKey; its arguments' Result is an InterimResults.
    /// </summary>
    public delegate void ByStreetKeyCompletedEventHandler(object sender, ByStreetKeyCompletedEventArgs e);
    
    public partial class ByStreetKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ByStreetKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public InterimResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // After the check the getter does no further validation of the object it returns.
                return ((InterimResults)(this.results[0]));
            }
        }
    }
    
    public delegate void ByStreetKey_DataSetCompletedEventHandler(object sender, ByStreetKey_DataSetCompletedEventArgs e);
    
    public partial class ByStreetKey_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ByStreetKey_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// When Error is set, reading this throws rather than returning a null DataSet.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void ByStreetKey_CombinedCompletedEventHandler(object sender, ByStreetKey_CombinedCompletedEventArgs e);
    
    public partial class ByStreetKey_CombinedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// The only field; the base class holds the error, the cancel flag and the state token.
        /// </summary>
        private object[] results;
        
        internal ByStreetKey_CombinedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CombinedResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null element in the array yields a null CombinedResults without any exception.
                return ((CombinedResults)(this.results[0]));
            }
        }
    }
    
    public delegate void ByLocalityKeyCompletedEventHandler(object sender, ByLocalityKeyCompletedEventArgs e);
    
    public partial class ByLocalityKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// The state token passed here lets a ByLocalityKey handler tell which of several
        /// outstanding requests has finished.
        /// </summary>
        internal ByLocalityKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public InterimResults Result {
            get {
                // An empty results array makes the index throw IndexOutOfRangeException once the
                // check has passed.
                this.RaiseExceptionIfNecessary();
                return ((InterimResults)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Delegate for ByLocalityKey_DataSet; handlers take the raising object and the arguments
    /// below.
    /// </summary>
    public delegate void ByLocalityKey_DataSetCompletedEventHandler(object sender, ByLocalityKey_DataSetCompletedEventArgs e);
    
    public partial class ByLocalityKey_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ByLocalityKey_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Reading Error and Cancelled before Result lets a handler avoid the exception
                // altogether.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void ByLocationCompletedEventHandler(object sender, ByLocationCompletedEventArgs e);
    
    public partial class ByLocationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ByLocationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// InterimResults for ByLocation, obtained through the check and then a reference cast of
        /// element 0.
        /// </summary>
        public InterimResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((InterimResults)(this.results[0]));
            }
        }
    }
    
    public delegate void ByLocation_DataSetCompletedEventHandler(object sender, ByLocation_DataSetCompletedEventArgs e);
    
    public partial class ByLocation_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// Only results is kept here; Error, Cancelled and UserState come from
        /// AsyncCompletedEventArgs.
        /// </summary>
        internal ByLocation_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A reference cast cannot produce a DataSet from another type; such an element
                // throws InvalidCastException.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Unlike the By... operations, Location has arguments whose Result is a LocationResults.
    /// </summary>
    public delegate void LocationCompletedEventHandler(object sender, LocationCompletedEventArgs e);
    
    public partial class LocationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal LocationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// LocationResults is used by no other arguments class here, yet it follows the same
        /// check-then-cast rule.
        /// </summary>
        public LocationResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null element gives a null LocationResults.
                return ((LocationResults)(this.results[0]));
            }
        }
    }
    
    public delegate void Location_DataSetCompletedEventHandler(object sender, Location_DataSetCompletedEventArgs e);
    
    public partial class Location_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// Keeps results for Location_DataSet, whose Result is a DataSet instead of a
        /// LocationResults.
        /// </summary>
        internal Location_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Throws InvalidOperationException when the call was cancelled, even with a
                // DataSet in element 0.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Delegate for ByFreeText; its arguments give an InterimResults.
    /// </summary>
    public delegate void ByFreeTextCompletedEventHandler(object sender, ByFreeTextCompletedEventArgs e);
    
    public partial class ByFreeTextCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ByFreeTextCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public InterimResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The same InterimResults type as the other plain search forms, so one piece of
                // handler code can process results from any of them.
                return ((InterimResults)(this.results[0]));
            }
        }
    }
    
    public delegate void ByFreeText_DataSetCompletedEventHandler(object sender, ByFreeText_DataSetCompletedEventArgs e);
    
    public partial class ByFreeText_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ByFreeText_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Every read of this DataSet repeats the error check.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void ByFreeText_CombinedCompletedEventHandler(object sender, ByFreeText_CombinedCompletedEventArgs e);
    
    public partial class ByFreeText_CombinedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Stores results for ByFreeText_Combined; Result reads only element 0.
        /// </summary>
        private object[] results;
        
        internal ByFreeText_CombinedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CombinedResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // An element holding another results type throws InvalidCastException.
                return ((CombinedResults)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// FetchAddress_Simple, FetchAddress, FetchAddress2, FastAddress, FastAddress2, BatchCleanse
    /// and BatchFetch all deliver AddressResults, each through its own delegate and arguments type.
    /// </summary>
    public delegate void FetchAddress_SimpleCompletedEventHandler(object sender, FetchAddress_SimpleCompletedEventArgs e);
    
    public partial class FetchAddress_SimpleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal FetchAddress_SimpleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Throws TargetInvocationException if Error is set; otherwise returns element 0 as
        /// AddressResults.
        /// </summary>
        public AddressResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AddressResults)(this.results[0]));
            }
        }
    }
    
    public delegate void FetchAddressCompletedEventHandler(object sender, FetchAddressCompletedEventArgs e);
    
    public partial class FetchAddressCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// Internal, so this arguments type can be created only inside the assembly that declares
        /// it.
        /// </summary>
        internal FetchAddressCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public AddressResults Result {
            get {
                // A null element in the array gives a null AddressResults.
                this.RaiseExceptionIfNecessary();
                return ((AddressResults)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Delegate for FetchAddress2, typed so its handler receives FetchAddress2CompletedEventArgs.
    /// </summary>
    public delegate void FetchAddress2CompletedEventHandler(object sender, FetchAddress2CompletedEventArgs e);
    
    public partial class FetchAddress2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal FetchAddress2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public AddressResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // An element of the wrong type throws InvalidCastException once the check has
                // passed.
                return ((AddressResults)(this.results[0]));
            }
        }
    }
    
    public delegate void FastAddress2CompletedEventHandler(object sender, FastAddress2CompletedEventArgs e);
    
    public partial class FastAddress2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal FastAddress2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Reading this on a cancelled FastAddress2 call throws InvalidOperationException.
        /// </summary>
        public AddressResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((AddressResults)(this.results[0]));
            }
        }
    }
    
    public delegate void FastAddressCompletedEventHandler(object sender, FastAddressCompletedEventArgs e);
    
    public partial class FastAddressCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// Stores the array as given, so changes made to it before Result is read are reflected
        /// there.
        /// </summary>
        internal FastAddressCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public AddressResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // An empty array throws IndexOutOfRangeException at this index.
                return ((AddressResults)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Delegate for FetchAddress_DataSet, the DataSet counterpart of FetchAddress.
    /// </summary>
    public delegate void FetchAddress_DataSetCompletedEventHandler(object sender, FetchAddress_DataSetCompletedEventArgs e);
    
    public partial class FetchAddress_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal FetchAddress_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A DataSet instead of AddressResults; a null element gives null.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void FastAddress_DataSetCompletedEventHandler(object sender, FastAddress_DataSetCompletedEventArgs e);
    
    public partial class FastAddress_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// Results are kept by reference; the base constructor holds the other three values.
        /// </summary>
        internal FastAddress_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                // Error is checked before Cancelled, so a call with both set reports the wrapped
                // error.
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Distance is the only operation here whose Result is a value type.
    /// </summary>
    public delegate void DistanceCompletedEventHandler(object sender, DistanceCompletedEventArgs e);
    
    public partial class DistanceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal DistanceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// A double rather than a reference type, so this getter cannot return null for a missing
        /// value.
        /// </summary>
        public double Result {
            get {
                // A failed Distance call throws here, before reaching the unbox.
                this.RaiseExceptionIfNecessary();
                // Unboxing, not conversion: element 0 must be a boxed double; a null element
                // throws NullReferenceException, and a boxed int or float throws
                // InvalidCastException.
                return ((double)(this.results[0]));
            }
        }
    }
    
    public delegate void NearestPostcodeCompletedEventHandler(object sender, NearestPostcodeCompletedEventArgs e);
    
    public partial class NearestPostcodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// NearestPostcode's constructor; the state token goes to the base and comes back as
        /// UserState.
        /// </summary>
        internal NearestPostcodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public NearestResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // NearestResults, the type shared by the NearestPostcode, Nearest, Nearest2,
                // StoredNearest, StoredNearest2, NearestRadial, StoredNearestRadial,
                // NearestOutcodes and NearestSectors forms.
                return ((NearestResults)(this.results[0]));
            }
        }
    }
    
    public delegate void NearestPostcode_DataSetCompletedEventHandler(object sender, NearestPostcode_DataSetCompletedEventArgs e);
    
    public partial class NearestPostcode_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal NearestPostcode_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// The DataSet form of NearestPostcode; it throws on failure or cancellation before the
        /// cast.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Delegate for Nearest; its arguments give a NearestResults.
    /// </summary>
    public delegate void NearestCompletedEventHandler(object sender, NearestCompletedEventArgs e);
    
    public partial class NearestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal NearestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public NearestResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null element gives a null NearestResults.
                return ((NearestResults)(this.results[0]));
            }
        }
    }
    
    public delegate void Nearest_DataSetCompletedEventHandler(object sender, Nearest_DataSetCompletedEventArgs e);
    
    public partial class Nearest_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Holds the results for Nearest_DataSet; no length check is done here.
        /// </summary>
        private object[] results;
        
        internal Nearest_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // An element of any other type throws InvalidCastException.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void Nearest2CompletedEventHandler(object sender, Nearest2CompletedEventArgs e);
    
    public partial class Nearest2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal Nearest2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// A cancelled Nearest2 call throws InvalidOperationException here.
        /// </summary>
        public NearestResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((NearestResults)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Delegate for Nearest2_DataSet.
    /// </summary>
    public delegate void Nearest2_DataSetCompletedEventHandler(object sender, Nearest2_DataSetCompletedEventArgs e);
    
    public partial class Nearest2_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal Nearest2_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Catching the exception does not clear it: each read repeats the check.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void StoredNearestCompletedEventHandler(object sender, StoredNearestCompletedEventArgs e);
    
    public partial class StoredNearestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// StoredNearest's constructor; only results is stored by this class.
        /// </summary>
        internal StoredNearestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public NearestResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The element must already be a NearestResults; the cast performs no conversion.
                return ((NearestResults)(this.results[0]));
            }
        }
    }
    
    public delegate void StoredNearest_DataSetCompletedEventHandler(object sender, StoredNearest_DataSetCompletedEventArgs e);
    
    public partial class StoredNearest_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal StoredNearest_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// For a failed call the thrown TargetInvocationException wraps Error.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Delegate for StoredNearest2.
    /// </summary>
    public delegate void StoredNearest2CompletedEventHandler(object sender, StoredNearest2CompletedEventArgs e);
    
    public partial class StoredNearest2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal StoredNearest2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public NearestResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null element yields a null NearestResults.
                return ((NearestResults)(this.results[0]));
            }
        }
    }
    
    public delegate void StoredNearest2_DataSetCompletedEventHandler(object sender, StoredNearest2_DataSetCompletedEventArgs e);
    
    public partial class StoredNearest2_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// Results for StoredNearest2_DataSet, kept without copying.
        /// </summary>
        internal StoredNearest2_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // An empty array throws IndexOutOfRangeException after the check.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void NearestRadialCompletedEventHandler(object sender, NearestRadialCompletedEventArgs e);
    
    public partial class NearestRadialCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal NearestRadialCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// NearestRadial also yields NearestResults, and reading it after cancellation throws.
        /// </summary>
        public NearestResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((NearestResults)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Delegate for NearestRadial_DataSet.
    /// </summary>
    public delegate void NearestRadial_DataSetCompletedEventHandler(object sender, NearestRadial_DataSetCompletedEventArgs e);
    
    public partial class NearestRadial_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal NearestRadial_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null element gives a null DataSet.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void StoredNearestRadialCompletedEventHandler(object sender, StoredNearestRadialCompletedEventArgs e);
    
    public partial class StoredNearestRadialCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// StoredNearestRadial's constructor; the base keeps the exception, the cancel flag and the
        /// state token.
        /// </summary>
        internal StoredNearestRadialCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public NearestResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Returns the NearestResults only once the error and cancel checks have passed.
                return ((NearestResults)(this.results[0]));
            }
        }
    }
    
    public delegate void StoredNearestRadial_DataSetCompletedEventHandler(object sender, StoredNearestRadial_DataSetCompletedEventArgs e);
    
    public partial class StoredNearestRadial_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal StoredNearestRadial_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// A DataSet for StoredNearestRadial_DataSet; a failed call throws instead of returning
        /// null.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Delegate for Changes; its arguments give a ChangesResults, a type no other arguments class
    /// here uses.
    /// </summary>
    public delegate void ChangesCompletedEventHandler(object sender, ChangesCompletedEventArgs e);
    
    public partial class ChangesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ChangesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public ChangesResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null element gives a null ChangesResults; any other type throws
                // InvalidCastException.
                return ((ChangesResults)(this.results[0]));
            }
        }
    }
    
    public delegate void Changes_DataSetCompletedEventHandler(object sender, Changes_DataSetCompletedEventArgs e);
    
    public partial class Changes_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// Keeps the results array for Changes_DataSet as passed.
        /// </summary>
        internal Changes_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Throws InvalidOperationException when the call was cancelled.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void CleanseCompletedEventHandler(object sender, CleanseCompletedEventArgs e);
    
    public partial class CleanseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal CleanseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// CleanseResults appears only in Cleanse's arguments; it too is returned only after the
        /// check.
        /// </summary>
        public CleanseResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CleanseResults)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Delegate for Cleanse_DataSet.
    /// </summary>
    public delegate void Cleanse_DataSetCompletedEventHandler(object sender, Cleanse_DataSetCompletedEventArgs e);
    
    public partial class Cleanse_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal Cleanse_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null element gives null; an empty array throws IndexOutOfRangeException.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void BatchCleanseCompletedEventHandler(object sender, BatchCleanseCompletedEventArgs e);
    
    public partial class BatchCleanseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// BatchCleanse's constructor; its Result is AddressResults, like the single-address
        /// fetches.
        /// </summary>
        internal BatchCleanseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public AddressResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A wrong element type throws InvalidCastException once the check has passed.
                return ((AddressResults)(this.results[0]));
            }
        }
    }
    
    public delegate void BatchCleanse_DataSetCompletedEventHandler(object sender, BatchCleanse_DataSetCompletedEventArgs e);
    
    public partial class BatchCleanse_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal BatchCleanse_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// The DataSet form of BatchCleanse; reading it repeats the check each time.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Delegate for BatchFetch, whose Result is AddressResults as well.
    /// </summary>
    public delegate void BatchFetchCompletedEventHandler(object sender, BatchFetchCompletedEventArgs e);
    
    public partial class BatchFetchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal BatchFetchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public AddressResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Throws TargetInvocationException wrapping Error for a failed call.
                return ((AddressResults)(this.results[0]));
            }
        }
    }
    
    public delegate void BatchFetch_DataSetCompletedEventHandler(object sender, BatchFetch_DataSetCompletedEventArgs e);
    
    public partial class BatchFetch_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// Results for BatchFetch_DataSet, stored by reference.
        /// </summary>
        internal BatchFetch_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null element gives a null DataSet.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void StatisticsByPostcodeCompletedEventHandler(object sender, StatisticsByPostcodeCompletedEventArgs e);
    
    public partial class StatisticsByPostcodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal StatisticsByPostcodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// StatisticsResults is shared by StatisticsByPostcode, StatisticsByOutcode,
        /// StatisticsBySector and StatisticsByStreetKey.
        /// </summary>
        public StatisticsResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((StatisticsResults)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Delegate for StatisticsByPostcode_DataSet.
    /// </summary>
    public delegate void StatisticsByPostcode_DataSetCompletedEventHandler(object sender, StatisticsByPostcode_DataSetCompletedEventArgs e);
    
    public partial class StatisticsByPostcode_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal StatisticsByPostcode_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Throws when Cancelled is set, even if element 0 holds a DataSet.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void StatisticsByOutcodeCompletedEventHandler(object sender, StatisticsByOutcodeCompletedEventArgs e);
    
    public partial class StatisticsByOutcodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// StatisticsByOutcode's constructor; only results is kept here.
        /// </summary>
        internal StatisticsByOutcodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public StatisticsResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A null element gives a null StatisticsResults.
                return ((StatisticsResults)(this.results[0]));
            }
        }
    }
    
    public delegate void StatisticsByOutcode_DataSetCompletedEventHandler(object sender, StatisticsByOutcode_DataSetCompletedEventArgs e);
    
    public partial class StatisticsByOutcode_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal StatisticsByOutcode_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// A DataSet for StatisticsByOutcode_DataSet; an element of another type throws
        /// InvalidCastException.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Delegate for StatisticsBySector.
    /// </summary>
    public delegate void StatisticsBySectorCompletedEventHandler(object sender, StatisticsBySectorCompletedEventArgs e);
    
    public partial class StatisticsBySectorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal StatisticsBySectorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public StatisticsResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Element 0 must already be a StatisticsResults; the cast does not convert.
                return ((StatisticsResults)(this.results[0]));
            }
        }
    }
    
    public delegate void StatisticsBySector_DataSetCompletedEventHandler(object sender, StatisticsBySector_DataSetCompletedEventArgs e);
    
    public partial class StatisticsBySector_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// Results for StatisticsBySector_DataSet, kept without copying.
        /// </summary>
        internal StatisticsBySector_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // An empty array throws IndexOutOfRangeException after the check.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void StatisticsByStreetKeyCompletedEventHandler(object sender, StatisticsByStreetKeyCompletedEventArgs e);
    
    public partial class StatisticsByStreetKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal StatisticsByStreetKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// The StatisticsResults for StatisticsByStreetKey is returned only when neither Error nor
        /// Cancelled is set.
        /// </summary>
        public StatisticsResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((StatisticsResults)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Delegate for StatisticsByStreetKey_DataSet.
    /// </summary>
    public delegate void StatisticsByStreetKey_DataSetCompletedEventHandler(object sender, StatisticsByStreetKey_DataSetCompletedEventArgs e);
    
    public partial class StatisticsByStreetKey_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal StatisticsByStreetKey_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Every read repeats the check, so catching the exception once does not make later
                // reads succeed.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void NearestOutcodesCompletedEventHandler(object sender, NearestOutcodesCompletedEventArgs e);
    
    public partial class NearestOutcodesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// NearestOutcodes' constructor; the state token becomes UserState.
        /// </summary>
        internal NearestOutcodesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public NearestResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A NearestResults, the same type as the other nearest searches.
                return ((NearestResults)(this.results[0]));
            }
        }
    }
    
    public delegate void NearestOutcodes_DataSetCompletedEventHandler(object sender, NearestOutcodes_DataSetCompletedEventArgs e);
    
    public partial class NearestOutcodes_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal NearestOutcodes_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// A null element gives a null DataSet.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Delegate for NearestSectors, whose Result is also a NearestResults.
    /// </summary>
    public delegate void NearestSectorsCompletedEventHandler(object sender, NearestSectorsCompletedEventArgs e);
    
    public partial class NearestSectorsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal NearestSectorsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public NearestResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Throws InvalidCastException if element 0 is not a NearestResults.
                return ((NearestResults)(this.results[0]));
            }
        }
    }
    
    public delegate void NearestSectors_DataSetCompletedEventHandler(object sender, NearestSectors_DataSetCompletedEventArgs e);
    
    public partial class NearestSectors_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// Results for NearestSectors_DataSet, stored by reference.
        /// </summary>
        internal NearestSectors_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Error takes precedence over Cancelled in the check.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void ByPoBoxCompletedEventHandler(object sender, ByPoBoxCompletedEventArgs e);
    
    public partial class ByPoBoxCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ByPoBoxCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// ByPoBox returns InterimResults like the other By... searches; a null element gives null.
        /// </summary>
        public InterimResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((InterimResults)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Delegate for ByPoBox_DataSet.
    /// </summary>
    public delegate void ByPoBox_DataSetCompletedEventHandler(object sender, ByPoBox_DataSetCompletedEventArgs e);
    
    public partial class ByPoBox_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal ByPoBox_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A cancelled call throws InvalidOperationException here.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void GeocodePostcodeCompletedEventHandler(object sender, GeocodePostcodeCompletedEventArgs e);
    
    public partial class GeocodePostcodeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// GeocodePostcode's constructor; GeocodeResults is shared by GeocodePostcode,
        /// GeocodeAddressId and GeocodeAddress.
        /// </summary>
        internal GeocodePostcodeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GeocodeResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Returns the GeocodeResults only after the error and cancel checks.
                return ((GeocodeResults)(this.results[0]));
            }
        }
    }
    
    public delegate void GeocodePostcode_DataSetCompletedEventHandler(object sender, GeocodePostcode_DataSetCompletedEventArgs e);
    
    public partial class GeocodePostcode_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GeocodePostcode_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// A null element gives a null DataSet; any other type throws InvalidCastException.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Delegate for GeocodeAddressId.
    /// </summary>
    public delegate void GeocodeAddressIdCompletedEventHandler(object sender, GeocodeAddressIdCompletedEventArgs e);
    
    public partial class GeocodeAddressIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GeocodeAddressIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GeocodeResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A failed call throws TargetInvocationException whose InnerException is the
                // call's error.
                return ((GeocodeResults)(this.results[0]));
            }
        }
    }
    
    public delegate void GeocodeAddressId_DataSetCompletedEventHandler(object sender, GeocodeAddressId_DataSetCompletedEventArgs e);
    
    public partial class GeocodeAddressId_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// Results for GeocodeAddressId_DataSet, kept as passed.
        /// </summary>
        internal GeocodeAddressId_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // An empty array throws IndexOutOfRangeException after the check.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void GeocodeAddressCompletedEventHandler(object sender, GeocodeAddressCompletedEventArgs e);
    
    public partial class GeocodeAddressCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GeocodeAddressCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// A null element gives a null GeocodeResults for GeocodeAddress.
        /// </summary>
        public GeocodeResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GeocodeResults)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Delegate for GeocodeAddress_DataSet.
    /// </summary>
    public delegate void GeocodeAddress_DataSetCompletedEventHandler(object sender, GeocodeAddress_DataSetCompletedEventArgs e);
    
    public partial class GeocodeAddress_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal GeocodeAddress_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Each read repeats the check and the cast, returning the same DataSet object each
                // time.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    public delegate void Distance2CompletedEventHandler(object sender, Distance2CompletedEventArgs e);
    
    public partial class Distance2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// Distance2's constructor; unlike Distance, its result is a DistanceResults object rather
        /// than a double.
        /// </summary>
        internal Distance2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public DistanceResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // A reference cast, so a null element gives null here, whereas Distance's unboxing
                // throws on null.
                return ((DistanceResults)(this.results[0]));
            }
        }
    }
    
    public delegate void Distance2_DataSetCompletedEventHandler(object sender, Distance2_DataSetCompletedEventArgs e);
    
    public partial class Distance2_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal Distance2_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// A DataSet for Distance2_DataSet; it throws on a failed or cancelled call.
        /// </summary>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
    
    /// <summary>
    /// Delegate for BatchPostcodeChanges, whose arguments give a BatchPostcodeChangesResults used
    /// by no other class here.
    /// </summary>
    public delegate void BatchPostcodeChangesCompletedEventHandler(object sender, BatchPostcodeChangesCompletedEventArgs e);
    
    public partial class BatchPostcodeChangesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal BatchPostcodeChangesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public BatchPostcodeChangesResults Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Element 0 must already be a BatchPostcodeChangesResults; otherwise
                // InvalidCastException is thrown.
                return ((BatchPostcodeChangesResults)(this.results[0]));
            }
        }
    }
    
    public delegate void BatchPostcodeChanges_DataSetCompletedEventHandler(object sender, BatchPostcodeChanges_DataSetCompletedEventArgs e);
    
    public partial class BatchPostcodeChanges_DataSetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        /// <summary>
        /// Results for BatchPostcodeChanges_DataSet, stored by reference.
        /// </summary>
        internal BatchPostcodeChanges_DataSetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Returns the DataSet only when neither Error nor Cancelled is set; a null element
                // gives null.
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
    }
}
