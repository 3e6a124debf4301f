namespace norteNia.Controls.Collections
{
    /// <summary>
    /// Declares how objects should be created, which can handle details grid column clicking.
    /// </summary>
    public interface IDetailsColumnHost
    {
        /// <summary>
        /// Fires the item details clicked event.
        /// </summary>
        /// <param name="itemID">The item ID.</param>
        void FireItemDetailsClickedEvent(int itemID);
    }
}
