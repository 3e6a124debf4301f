#region Using Directives

using norteNia.Core.Config.Constants;
using norteNia.Core.Config.Constants.Providers;
using norteNia.Core.Config.Attributes;

#endregion

namespace Core.DataMapping
{
    ///<summary>
    /// Provides an implementation of the DataMappingConfig class.
    ///</summary>
    [ConfigProvider(typeof(XmlConfigProvider), "Config/DataMapping/DataMappingConfig.xml")]
    public class DataMappingConfig : Config<DataMappingConfig>
    {
        #region Config variables

        /// <summary>
        /// Flag indicates the import data maps should strip all tags when they see html content. Default is false
        /// </summary>
        public bool StripTags;

        /// <summary>
        /// Provides the customer export directory
        /// </summary>
        public string CustomerExportDirectory = "UserFiles/Export/Customers/";

        /// <summary>
        /// Provides the use of indenting in the xml tags. The default is true.
        /// </summary>
        public bool IndentXmlTags = true;

        /// <summary>
        /// Common Yes value in Excel
        /// </summary>
        public string Yes = "Yes";

        /// <summary>
        /// Common No value in Excel
        /// </summary>
	    public string No = "No";

        /// <summary>
        /// Font family to use in the import excel sheet
        /// </summary>
        public string FontFamily = "Verdana";

        /// <summary>
        /// Font size to use in the import excel sheet
        /// </summary>
        public int FontSize = 7;

        /// <summary>
        /// RGB value of the header field colour. E.g. #C0C0C0 for grey
        /// </summary>
        public string HeaderColor = "#C0C0C0";

        /// <summary>
        /// Date format for .net
        /// </summary>
	    public string DateFormat = "d";

        /// <summary>
        /// Datetime format for .net
        /// </summary>
	    public string DateTimeFormat = "s";

        /// <summary>
        /// Date format to display in excel sheet
        /// </summary>
        public string ExcelDateFormat = @"dd/mm/yy;@";

        /// <summary>
        /// Datetime format to display in excel sheet
        /// </summary>
        public string ExcelDateTimeFormat = @"[$-409]dd/mm/yy\ h:mm\ AM/PM;@";

        /// <summary>
        /// Currency Format to display in excel sheet
        /// </summary>
        public string ExcelCurrencyFormat = "#,##0.00;";

        /// <summary>
        /// The import log filename template
        /// </summary>
        public string LogFileTemplate = "ImportLog_{0}.log";

        /// <summary>
        /// The reindex log filename template
        /// </summary>
        public string ReindexLogFileTemplate = "ReindexLog_{0}.log";

        /// <summary>
        /// Export schemas
        /// </summary>
        public string ExcelSchema = "urn:schemas-microsoft-com:office:excel";
        /// <summary>
        /// Prefix bound to the spreadsheet schema on the workbook element; every ss: attribute the
        /// exporter writes, and the XPath queries below, rely on this prefix.
        /// </summary>
        public string SpreadSheetNamespace = "ss";
        /// <summary>
        /// Prefix bound to the HTML schema on the workbook element.
        /// </summary>
        public string HtmlNamespace = "html";
        /// <summary>
        /// Namespace that Excel's XML spreadsheet format expects on Workbook and its children;
        /// changing it makes the file unreadable as a spreadsheet.
        /// </summary>
        public string SpreadSheetSchema = "urn:schemas-microsoft-com:office:spreadsheet";
        /// <summary>
        /// Namespace bound to the html prefix in the exported workbook.
        /// </summary>
        public string HtmlSchema = "http://www.w3.org/TR/REC-html40";

        /// <summary>
        /// Provides the directory to store import log files
        /// </summary>
        public string LogsDirectory = "UserFiles/Logs/";

        /// <summary>
        /// Xpath query to get the headers
        /// </summary>
        public string XPathHeaderQuery = "ss:Workbook/ss:Worksheet/ss:Table/ss:Row[position() = 2]/ss:Cell";

        /// <summary>
        /// Xpath query to get the data rows
        /// </summary>
        public string XPathDataRowQuery = "ss:Workbook/ss:Worksheet/ss:Table/ss:Row[position() > 2]";

        /// <summary>
        /// Xpath query to get the data cells
        /// </summary>
        public string XPathCellQuery = "ss:Cell";

        /// <summary>
        /// Xpath query to get the data in the data cell
        /// </summary>
        public string XPathDataQuery = "ss:Data";

        /// <summary>
        /// Xpath query to get the ss:Index attribute of the data cell
        /// </summary>
        public string XPathIndexQuery = "@ss:Index";

        /// <summary>
        /// String that is used to mark attributes as used when reindexing data
        /// </summary>
        public string AttributeUsedMarker = "x";

        #endregion
    }
}
