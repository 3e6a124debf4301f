namespace norteNia.Controls.Collections
{
    /// <summary>
    /// Holds the checked and expanded flags for one tree node.
    /// </summary>
    public class TreeViewNodeState
    {
        #region Fields
        #region Public

        /// <summary>
        /// Checks if node is checked or not
        /// </summary>
        public bool IsChecked { get; set; }

        public bool IsExpanded { get; set; }

        #endregion
        #endregion
    }
}
