using System;
using System.Collections.Generic;

using norteNia.Core;
using norteNia.Core.Commands;
using norteNia.Core.EventArguments;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Commands;
using norteNia.DAL.Queries.Expressions;

namespace norteNia.BLL.Controls
{
    /// <summary>
    /// Collection control with selection, deletion and view and edit events, which also reports its
    /// item count.
    /// </summary>
    public interface ICollectionEditorControl<T> : ICollectionControl<T>, IActionResultSource, ICountable
        where T : class, IBusinessObject, new()
    {
        #region Events

        /// <summary>
        /// Add item click listener.
        /// </summary>
        /// <param name="listener">Listener to be added.</param>
        void AddViewItemClickListener(EventHandler<EventArgs<T>> listener);

        /// <summary>
        /// Edit item click listener.
        /// </summary>
        /// <param name="listener">Listener to be added.</param>
        void AddEditItemClickListener(EventHandler<EventArgs<T>> listener);

        #endregion Events

        #region Properties

        #region Selection

        /// <summary>
        /// Selected items, keyed by an integer.
        /// </summary>
        Dictionary<int, T> SelectedItems { get; }
        /// <summary>
        /// The item currently in focus for editing.
        /// </summary>
        T ActiveItem { get; set; }

        #endregion Selection

        #endregion Properties

        #region Methods

        /// <summary>
        /// Deletes all selected items.
        /// </summary>
        CommandResultInfo DeleteSelectedItems();

        void AddItem(T item);
        void RemoveItem(T item);
        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets delete confirmation script.
        /// </summary>
        /// <value>Delete confirmation script.</value>
        string DeleteConfirmationScript { get; }

        /// <summary>
        /// Together these control the selection column and which property is used for selecting.
        /// </summary>
        bool ShowCheckBoxColumn { get; set; }
        string SelectablePropertyName { get; set; }

        #endregion Properties

    }
}
