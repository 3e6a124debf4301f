namespace norteNia.Controls.Collections
{    
    /// <summary>
    /// Represents a control, that can operate with span of T objects.
    /// </summary>
    public interface IPageable
    {
        /// <summary>
        /// Gets the total pages count.
        /// </summary>
        int PageCount { get; }

        /// <summary>
        /// Gets or sets the page size.
        /// </summary>
        /// <value>The page size.</value>
        int PageSize { set; get; }

        /// <summary>
        /// Gets or sets the current page.
        /// </summary>
        /// <value>The current page.</value>
        int CurrentPage { set; get; }

        /// <summary>
        /// Gets or sets the total rows count.
        /// </summary>
        /// <value>The count.</value>
        int Count { set; get; }
        
        /// <summary>
        /// Forces control refresh.
        /// </summary>
        void Refresh();
    }
}
