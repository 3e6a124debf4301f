namespace norteNia.BLL.Controls
{
    /// <summary>
    /// Provides ability to count (in a way) items in a collection control
    /// </summary>
    public interface ICountable
    {
         
        /// <summary>
        /// counts all items
        /// </summary>
        int Count { get;}
        
		/// <summary>
		/// counts items in DB (excludes new)
		/// </summary>
		int CountOfNotNewItems { get;}
                                     
    }
}
