using norteNia.BLL.Controls;
using norteNia.Controls.Inputs;

namespace norteNia.BLL.Web
{
    /// <summary>
    /// Stores object for calculating the state of the action (visible or hidden) depending on the state
    /// of the collection (empty or not).
    /// </summary>
    public class CollectionActionRelation : System.IEquatable<CollectionActionRelation>
    {
		/// <summary>
		/// Collection which can be used as a criterion for calculationg the state of the action.
		/// </summary>
		private ICountable collection;
        /// <summary>
        /// Collection whose count decides the action's state.
        /// </summary>
        public ICountable Collection
        {
            get { return collection; }
            set { collection = value; }
        }

		/// <summary>
		/// Action which state is to be calculated depending on the state of the collection.
		/// </summary>
		private IActionControl action;
        /// <summary>
        /// Action shown or hidden depending on the collection state.
        /// </summary>
        public IActionControl Action
        {
            get { return action; }
            set { action = value; }
        }

		private CheckVisibility checkHandler;
        /// <summary>
        /// Optional custom visibility check; it is null when the two-argument constructor is used.
        /// </summary>
        public CheckVisibility CheckHandler
        {
            get { return checkHandler; }
            set { checkHandler = value; }
        }

        public CollectionActionRelation(ICountable collection, IActionControl action)
		{
            this.collection = collection;
            this.action = action;
        }

		public CollectionActionRelation(ICountable collection, IActionControl action, CheckVisibility checkHandler)
		{
			this.collection = collection;
			this.action = action;
			this.checkHandler = checkHandler;
		}

		/// <summary>
		/// Two relations are equal when their collection and action are equal; CheckHandler is
		/// ignored, so relations that differ only in handler count as duplicates.
		/// </summary>
		public bool Equals(CollectionActionRelation collectionActionRelation)
        {
            if (collectionActionRelation == null)
            {
                return false;
            }

            return Equals(collection, collectionActionRelation.collection) &&
                Equals(action, collectionActionRelation.action);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return Equals(obj as CollectionActionRelation);
        }

        /// <summary>
        /// Hashes the same two fields Equals compares, with null fields counted as 0; for example
        /// hashes 5 and 2 give 5 + 29 * 2 = 63.
        /// </summary>
        public override int GetHashCode()
        {
            return (collection != null ? collection.GetHashCode() : 0) +
                29 * (action != null ? action.GetHashCode() : 0);
        }
    }
}
