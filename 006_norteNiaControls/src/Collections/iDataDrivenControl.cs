namespace norteNia.Controls.Collections
{
    using System.Collections.Generic;
    using System.Web.UI.WebControls;
    using norteNia.Controls.Collections;
    using norteNia.DAL.Queries.Expressions;

    /// <summary>
    /// Declares how control can be data driven.
    /// </summary>
    public interface IDataDrivenControl<T> : ISortableControl
    {
        /// <summary>
        /// Gets the list of available by data source items.
        /// </summary>
        List<T> Items { get; }
    
        /// <summary>
        /// Gets or sets the data source of this instance.
        /// </summary>
        /// <value>The data source.</value>
        IDataSource<T> DataSource { set; get; }

        /// <summary>
        /// Gets or sets the specifying object, that is used to filter retrieved records.
        /// </summary>
        ICriterion Condition { get; set; }

        /// <summary>
        /// Gets or sets the name of default sort column.
        /// </summary>
        string DefaultSortColumn { set; get; }

        /// <summary>
        /// Gets or sets the default sort direction.
        /// </summary>
        SortDirection DefaultSortDirection { set; get; }

        /// <summary>
        /// A flag for forcing a data rebind, kept separate from the RetrieveData call. Its effect
        /// is decided by each implementation.
        /// </summary>
        bool IsForceDataBind { get; set; }

        /// <summary>
        /// Reteives data from DataSource, that is registered for this instance.
        /// </summary>
        void RetrieveData();
    }
}
