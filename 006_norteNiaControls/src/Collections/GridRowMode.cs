namespace norteNia.Controls.Collections
{
    /// <summary>
    /// Display mode of a grid row.
    /// </summary>
    public enum GridRowMode
    {
        /// <summary>
        /// The mode of a single row, set and read by item id through SetRowMode and GetRowMode.
        /// </summary>
        View = 0,
        Modify = 1
    }
}
