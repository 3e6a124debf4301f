using System;

using norteNia.Core.EventArguments;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Commands;

namespace norteNia.BLL.Controls
{
    /// <summary>
    /// Place holder that edits one entity and reports creation, save and cancel.
    /// </summary>
    public interface IEditablePlaceHolder<T> 
        where T:class, norteNia.DAL.BusinessObjects.IBusinessObject, new()
    {
        /// <summary>
        /// Event that is fired when entity is created.
        /// </summary>
        event EventHandler<EventArgs<T>> EntityChanged;

        /// <summary>
        /// Event that is fired when some action was executed with entity
        /// (save, delete, update, load).
        /// </summary>
        event EventHandler<EntityActionEventArgs<T>> EntitySaved;

        /// <summary>
        /// Event that is fired when editing is canceled
        /// </summary>
        event EventHandler Canceling;

        #region Properties
        /// <summary>
        /// Gets or sets entity shown on place holder.
        /// </summary>
        /// <value>The A instance of IBusinessObject to be edited.</value>
        T Entity { get; set; }
        /// <summary>
        /// When set, data binding is forced on the next bind.
        /// </summary>
        bool IsForceDataBind { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Binds the current entity to its controls.
        /// </summary>
        void DataBind();

        /// <summary>
        /// Saves the entity.
        /// </summary>
        void Save();

        /// <summary>
        /// Cancels the editing.
        /// </summary>
        void Cancel();
        
        #endregion

    }
}
