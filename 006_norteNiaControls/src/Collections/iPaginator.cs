namespace norteNia.Controls.Collections
{
    /// <summary>
    /// Represents control, that can operate with <see cref="IPageable"/> controls.
    /// </summary>
    public interface IPaginator
    {
        /// <summary>
        /// Gets or sets the underlying pageable control.
        /// </summary>
        /// <value>The pageable control.</value>
        IPageable PageableControl { get; set; }

        /// <summary>
        /// Shows or hides "Perv page" element.
        /// </summary>
        bool PrevPageButtonVisible { set; get; }

        /// <summary>
        /// Shows or hides "Next page" element.
        /// </summary>
        bool NextPageButtonVisible { set; get; }

        /// <summary>
        /// Shows or hides "First page" element.
        /// </summary>
        bool FirstPageButtonVisible { set; get; }

        /// <summary>
        /// Shows or hides "Last page" element.
        /// </summary>
        bool LastPageButtonVisible { set; get; }

        /// <summary>
        /// Gets the first page reference.
        /// </summary>
        /// <value>The first page reference.</value>
        string FirstPageReference { get; }

        /// <summary>
        /// Gets the last page reference.
        /// </summary>
        /// <value>The last page reference.</value>
        string LastPageReference { get; }

        /// <summary>
        /// Gets the "previous page" reference.
        /// </summary>
        /// <value>The prev reference.</value>
        string PrevPageReference { get; }

        /// <summary>
        /// Gets the "next page" reference.
        /// </summary>
        /// <value>The next reference.</value>
        string NextPageReference { get; }

        /// <summary>
        /// Gets the page number reference.
        /// </summary>
        /// <param name="pageNumber">The page number.</param>
        /// <returns></returns>
        string GetPageNumberReference(int pageNumber);
        
        /// <summary>
        /// The number of page links shown at once.
        /// </summary>
        int VisiblePageCount { set; get; }

        /// <summary>
        /// The index of the first page in the visible window of page links.
        /// </summary>
        int StartPageIndex { set; get; }

        /// <summary>
        /// Settable here, unlike the read-only IPageable.PageCount. It needs to stay consistent
        /// with the pageable control's PageCount.
        /// </summary>
        int PageCount { set; get; }
    }
}
