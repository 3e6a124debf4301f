namespace norteNia.Controls.Collections
{
    using System.Collections.Generic;
    using norteNia.Controls.Collections;
    using norteNia.DAL.BusinessObjects;

    /// <summary>
    /// Declares members, that are used for grouping items of grid control.
    /// </summary>
    /// <typeparam name="T">The type of group items.</typeparam>
	public interface IGroupCollection<T> : IRowCollection<T>
		where T : class, IBusinessObject, new()
	{
		/// <summary>
		/// Gets the name of the group column.
		/// </summary>
		/// <value>The name of the group column.</value>
        string GroupColumn { get; }

		/// <summary>
		/// Gets the unordered groups in manner: id-description,
		/// where id - foreign key.
		/// </summary>
		/// <value>The groups.</value>
        IEnumerable<KeyValuePair<int?, string>> Groups { get; }
        
        /// <summary>
		/// Gets the groups ordered by descriptions in manner: id-description,
		/// where id - foreign key.
        /// </summary>
        /// <value>The ordered groups.</value>
		IEnumerable<KeyValuePair<int?, string>> OrderedGroups { get; }

		/// <summary>
		/// Gets the groups of items.
		/// In general, it is Dictionary[Description, Items].
		/// </summary>
		/// <value>The grouped items.</value>
		IDictionary<string, List<T>> GroupedItems { get; }

		/// <summary>
		/// Gets the group specified item belongs to.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns>Group.</returns>
		KeyValuePair<int?, string> GetGroup(T item);

		/// <summary>
		/// Gets or sets the action columns appeared in group headers.
		/// </summary>
		/// <value>The group action columns.</value>
		List<GridColumns.ActionColumn> GroupActionColumns { get; set; }
	}
}
