using System.Collections.Generic;

namespace Core.DataMapping.Export
{
    /// <summary>
    /// Writes a collection of entities to a file and returns its name.
    /// </summary>
    public interface IEntityExporter<T>
    {
        /// <summary>
        /// Export items 
        /// </summary>
        /// <param name="items">Items to export</param>
        /// <param name="directory">Directory to export to</param>
        /// <param name="fileNameTemplate">Template for ExportFile name</param>
        /// <returns>Resulting file name</returns>
        string ExportItems(ICollection<T> items, string directory, string fileNameTemplate);
    }
}
