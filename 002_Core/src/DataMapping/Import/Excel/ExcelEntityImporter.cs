/*
 * Reads an XML spreadsheet file into entities of type T and leaves the mapping of one row to one
 * entity to a subclass through ParseItem. ImportItems opens a log file named by timestamp, loads
 * the document and reads the header row into Columns. It then walks the data rows, builds a
 * dictionary from column name to cell text for each row and hands it to ParseItem. The header must
 * be parsed before the rows, because each cell finds its column name by its position in Columns.
 * The log writer is open only while ImportItems runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using System.Xml;
using System.Xml.XPath;

using norteNia.Core.Config.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.Core.Format;

using Core.Web.Objects.Handlers.Import;

namespace Core.DataMapping.Import.Excel
{
    public abstract class ExcelEntityImporter<T> : IEntityImporter<T>
        where T : class
    {
        /// <summary>
        /// Raised once per import, before the first row is parsed, with the number of data rows
        /// found.
        /// </summary>
        public event ImportStartedHandler ImportStarted;

        /// <summary>
        /// Raised after every row, with a null item when ParseItem rejected the row.
        /// </summary>
        public event ItemParsedHandler<T> ItemParsed;

        /// <summary>
        /// Supplies the log name template, the namespace, the XPath queries and the Yes/No words
        /// used below.
        /// </summary>
        protected DataMappingConfig Config
        {
            get
            {
                return DataMappingConfig.Current;
            }
        }

        /// <summary>
        /// Header texts in sheet order: entry i names the column of the cell at position i.
        /// ParseHeader fills it.
        /// </summary>
        public string[] Columns { get; set; }

        /// <summary>
        /// Parses the text of number cells for GetIntValue and GetDecimalValue.
        /// </summary>
        public IObjectFormatter FormatProvider { get; set; }

        /// <summary>
        /// Set only inside the using block of ImportItems, so Log works only while an import runs.
        /// </summary>
        private StreamWriter log;

        protected ExcelEntityImporter(IObjectFormatter formatProvider)
        {
            this.FormatProvider = formatProvider;
        }
        
        /// <summary>
        /// The result also holds everything parsed before a failure. An exception from the file,
        /// the XML or a row ends the import, is logged and becomes one error, and the items already
        /// added stay in the result.
        /// </summary>
        public virtual ImportResult<T> ImportItems(String fileName, ImportErrorMode errorMode, ImportOverrideMode overrideMode, String logsDirectory)
        {
            var errors = new List<String>();
            var warnings = new List<String>();
            var items = new List<T>();

            // Creates the log directory on first use; CreateDirectory also builds any missing
            // parent folders.
            if (!Directory.Exists(logsDirectory))
            {
                Directory.CreateDirectory(logsDirectory);
            }
            // The current tick count fills placeholder {0} of the template, so runs started at
            // different instants write to different logs.
            var logFileName = String.Format(Config.LogFileTemplate, DateTime.Now.Ticks);
            using (log = new StreamWriter(File.Create(Path.Combine(logsDirectory, logFileName))))
            {
                try
                {
                    using (var reader = XmlReader.Create(File.OpenRead(fileName)))
                    {
                        var doc = new XPathDocument(reader);
                        var navigator = doc.CreateNavigator();
                        var namespaceManager = new XmlNamespaceManager(navigator.NameTable);
                        // Registers the spreadsheet prefix so that the configured XPath queries
                        // can use it.
                        namespaceManager.AddNamespace(Config.SpreadSheetNamespace, Config.SpreadSheetSchema);

                        ParseHeader(navigator, namespaceManager);

                        ParseData(navigator, namespaceManager, items, errorMode, overrideMode, errors, warnings);
                    }
                }
                catch (Exception ex)
                {
                    Log("Error: {0}", ex.Message);
                    errors.Add(ex.Message);
                }

                // LogFile holds only the file name, not the directory it was written to.
                return new ImportResult<T>
                {
                    Items = items,
                    TotalImported = items.Count,
                    Errors = errors,
                    ErrorCount = errors.Count,
                    Warnings = warnings,
                    WarningCount = warnings.Count,
                    LogFile = logFileName
                };
            }
        }

        #region Listener interface members

        /// <summary>
        /// These add and remove methods let callers subscribe to the two events without using += on
        /// the event itself.
        /// </summary>
        public void AddImportStartedListener(ImportStartedHandler handler)
        {
            ImportStarted += handler;
        }

        public void RemoveImportStartedListener(ImportStartedHandler handler)
        {
            ImportStarted -= handler;
        }

        public void AddItemParsedListener(ItemParsedHandler<T> handler)
        {
            ItemParsed += handler;
        }

        public void RemoveItemParsedListener(ItemParsedHandler<T> handler)
        {
            ItemParsed -= handler;
        }

        #endregion

        #region Protected members

        /// <summary>
        /// Each node the header query selects becomes one column name, in document order. If a
        /// header text is repeated, both positions carry that name, and in each row the later
        /// cell's value wins.
        /// </summary>
        protected virtual void ParseHeader(XPathNavigator navigator, XmlNamespaceManager namespaceManager)
        {
            var headerIterator = navigator.Select(Config.XPathHeaderQuery, namespaceManager);

            var columns = new List<string>();

            while (headerIterator.MoveNext())
            {
                columns.Add(headerIterator.Current.Value);
            }

            Columns = columns.ToArray();
        }

        /// <summary>
        /// Counts the rows first so that ImportStarted can report a total, then parses the rows one
        /// by one with a zero-based row index.
        /// </summary>
        protected virtual void ParseData(XPathNavigator navigator, XmlNamespaceManager namespaceManager, ICollection<T> items, ImportErrorMode errorMode, ImportOverrideMode overrideMode, List<String> errors, List<String> warnings)
        {
            var rowIterator = navigator.Select(Config.XPathDataRowQuery, namespaceManager);
            var rowIndex = 0;

            FireImportStarted(rowIterator.Count);

            while (rowIterator.MoveNext())
            {
                ParseRowData(rowIterator.Current, namespaceManager, errorMode, overrideMode, rowIndex, errors, warnings, items);
                rowIndex++;
            }
        }

        /// <summary>
        /// Turns one row into a dictionary keyed by header text, passes it to ParseItem and stores
        /// any non-null result.
        /// </summary>
        protected virtual void ParseRowData(XPathNavigator row, XmlNamespaceManager namespaceManager, ImportErrorMode errorMode, ImportOverrideMode overrideMode, int rowIndex, List<String> errors, List<String> warnings, ICollection<T> items)
        {
            var cellsIterator = row.Select(Config.XPathCellQuery, namespaceManager);
            var valuesDictionary = new Dictionary<String, String>();

            // cellIndex holds the position of the current cell: it moves up by one per cell unless
            // the cell carries an index.
            var cellIndex = 0;
            while (cellsIterator.MoveNext())
            {
                var dataNavigator = cellsIterator.Current.SelectSingleNode(Config.XPathDataQuery, namespaceManager);
                var indexNavigator = cellsIterator.Current.SelectSingleNode(Config.XPathIndexQuery, namespaceManager);

                // An index in the file is 1-based and overrides the running position, so cells can
                // skip empty columns. Example: cells A with no index, B with index 4 and C with no
                // index land at positions 0, 3 and 4. An index that is present but fails to parse
                // leaves cellIndex at 0, since TryParse writes 0 on failure.
                if (indexNavigator != null && Int32.TryParse(indexNavigator.Value, out cellIndex))
                {
                    cellIndex--;
                }

                // A cell past the last header column throws IndexOutOfRangeException here, and
                // ImportItems turns that into an error that ends the import.
                var columnName = Columns[cellIndex];

                // A cell with no data node adds nothing, so its column is absent from the
                // dictionary rather than empty.
                if (dataNavigator != null)
                {
                    var cellValueString = dataNavigator.Value;
                    // A later cell with the same column name overwrites the earlier value.
                    valuesDictionary[columnName] = cellValueString;
                }

                cellIndex++;
            }

            var item = ParseItem(valuesDictionary, errorMode, overrideMode, errors, warnings);

            // A null item is neither stored nor logged, but listeners still get the ItemParsed
            // event below.
            if (item != null)
            {
                items.Add(item);
                Log("Info: \"{0}\" parsed OK.", item);
            }
            FireItemParsed(item);
        }

        /// <summary>
        /// IgnoreErrors returns at once. StopAfterFirstError throws ImportException, which
        /// ImportItems catches, so the import stops there. Any other mode does nothing.
        /// </summary>
        protected virtual void ProcessParseError(String columnName, ImportErrorMode errorMode, int rowIndex)
        {
            if (ImportErrorMode.IgnoreErrors.Equals(errorMode))
            {
                return;
            }
            else if (ImportErrorMode.StopAfterFirstError.Equals(errorMode))
            {
                throw new ImportException(String.Format("Error occured while parse row {0}, could not find cell \"{1}\".", rowIndex, columnName));
            }
        }

        /// <summary>
        /// Unboxes the value, and null yields the type's default: a null int? gives 0 when TValue
        /// is int.
        /// </summary>
        protected TValue GetValueOrDefault<TValue>(object value)
        {
            if (value != null)
            {
                return (TValue)value;
            }
            else
            {
                return default(TValue);
            }
        }

        protected String GetStringValue(IDictionary<String, String> data, String columnName)
        {
            return GetStringValue(data, columnName, false);
        }

        /// <summary>
        /// A missing column gives String.Empty, or a KeyNotFoundException when isRequired is true.
        /// A cell that is present but empty returns its empty text in both cases.
        /// </summary>
        protected String GetStringValue(IDictionary<String, String> data, String columnName, Boolean isRequired)
        {
            if (data.ContainsKey(columnName))
            {
                return data[columnName];
            }
            else
            {
                if (isRequired)
                {
                    throw new KeyNotFoundException(String.Format("Import data does not contain column \"{0}\".", columnName));
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Unlike GetStringValue, a missing column always throws. FormatProvider parses the text.
        /// </summary>
        protected int? GetIntValue(IDictionary<String, String> data, String columnName)
        {
            if (data.ContainsKey(columnName))
            {
                return FormatProvider.ParseInt(data[columnName]);
            }
            else
            {
                throw new KeyNotFoundException(String.Format("Import data does not contain column \"{0}\".", columnName));
            }
        }

        /// <summary>
        /// Compares the text exactly, case-sensitively, with Config.Yes and Config.No. An empty
        /// cell counts as false, any other text throws ArgumentException, and a missing column
        /// throws KeyNotFoundException.
        /// </summary>
        protected Boolean GetBoolValue(IDictionary<String, String> data, String columnName)
        {
            if (data.ContainsKey(columnName))
            {
                var booleanString = data[columnName];

                if (Config.Yes.Equals(booleanString))
                {
                    return true;
                }
                else if (String.IsNullOrEmpty(booleanString) || Config.No.Equals(booleanString))
                {
                    return false;
                }
                else
                {
                    throw new ArgumentException(String.Format("\"{0}\" was not recognized as boolean expression (use \"Yes\" instead of true and \"No\" or \"\" instead of false).", booleanString));
                }
            }
            else
            {
                throw new KeyNotFoundException(String.Format("Import data does not contain column \"{0}\".", columnName));
            }
        }

        /// <summary>
        /// Follows the same rule as GetIntValue: a missing column throws, and FormatProvider parses
        /// the text.
        /// </summary>
        protected Decimal? GetDecimalValue(IDictionary<String, String> data, String columnName)
        {
            if (data.ContainsKey(columnName))
            {
                return FormatProvider.ParseDecimal(data[columnName]);
            }
            else
            {
                throw new KeyNotFoundException(String.Format("Import data does not contain column \"{0}\".", columnName));
            }
        }

        /// <summary>
        /// Writes through the log field, so it works only inside ImportItems.
        /// </summary>
        protected void Log(String message)
        {
            this.log.WriteLine(message);
        }

        protected void Log(String format, params object[] args)
        {
            this.log.WriteLine(String.Format(format, args));
        }

        /// <summary>
        /// Does nothing when no listener is attached.
        /// </summary>
        protected virtual void FireImportStarted(int rowCount)
        {
            if (ImportStarted != null)
            {
                ImportStarted(this, new ImportStartedEventArgs { ItemCount = rowCount });
            }
        }

        protected virtual void FireItemParsed(T item)
        {
            if (ItemParsed != null)
            {
                ItemParsed(this, new ItemParsedEventArgs<T> { ParsedItem = item });
            }
        }

        #endregion

        #region Abstract members

        /// <summary>
        /// Maps one row's dictionary from column name to text onto an entity; returning null skips
        /// the row. An exception thrown here ends the whole import, so an implementation that wants
        /// to continue must catch it and add the message to errors.
        /// </summary>
        public abstract T ParseItem(IDictionary<String, String> data, ImportErrorMode errorMode, ImportOverrideMode overrideMode, List<String> errors, List<String> warnings);

        #endregion
    }
}
