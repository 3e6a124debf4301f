using System;

namespace Core.DataMapping.Export.Excel
{
    /// <summary>
    /// Cell data types for exported spreadsheet columns.
    /// </summary>
    [Serializable]
    public enum ExcelColumnType
    {
        /// <summary>
        /// Text
        /// </summary>
        String,
        
        /// <summary>
        /// Number
        /// </summary>
        Number,

        /// <summary>
        /// Date/Time
        /// </summary>
        DateTime,

        /// <summary>
        /// Boolean
        /// </summary>
        Boolean,

        /// <summary>
        /// Error
        /// </summary>
        Error
    }
}
