namespace norteNia.Controls.Collections {
    using System.Collections.Generic;
    using norteNia.DAL.Queries.Expressions;
    using norteNia.DAL.MetaData;
    using norteNia.DAL.BusinessObjects;

    /// <summary>
    /// Delects behaviour of objects, which can operate with filtering criterion. 
    /// </summary>
    public interface IFilterable {
        /// <summary>
        /// Gets ot sets filter condition.
        /// </summary>
        /// <value>The condition.</value>
        ICriterion Condition { get; set; }

        /// <summary>
        /// Gets the list of property, that can be used to filter corresponding business object.
        /// </summary>
        List<string> FilterableProperties { get; }

        /// <summary>
        /// Gets or sets a value indicating whether filters should be shown or not.
        /// </summary>
        /// <value><c>true</c> if filters should be shown; otherwise, <c>false</c>.</value>
        bool ShowFilters { get; set; }

        /// <summary>
        /// Forces control refresh.
        /// </summary>
        void Refresh();
    }
}
