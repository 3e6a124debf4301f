namespace Core.DataMapping.Export.Excel
{
    /// <summary>
    /// Provides configuration for each column in the excel export
    /// </summary>
    public class ExcelColumnInfo
    {
        /// <summary>
        /// Property indicates the column header name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Property indicates the width of the column
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// Property indicates the type of the column
        /// </summary>
        public ExcelColumnType Type { get; set; }
    }
}
