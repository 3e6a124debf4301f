using System;
using norteNia.Core.EventArguments;
using norteNia.Core.Commands;
using norteNia.DAL.BusinessObjects;

namespace norteNia.DAL.Commands
{
    /// <summary>
    /// Provides data for entity action events.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class EntityActionEventArgs<T> : EventArgs<T>
    {
        #region Properties
        /// <summary>
        /// Gets or sets the action result.
        /// </summary>
        /// <value>The action result.</value>
        public CommandResultInfo ActionResult { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityActionEventArgs&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        public EntityActionEventArgs(T item)
            : base(item)
        {
        } 
        #endregion

    }
}
