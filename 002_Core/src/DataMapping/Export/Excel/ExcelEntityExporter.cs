#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;

using norteNia.Core.Format;
using norteNia.Core.Config.Constants;
using norteNia.Core.Logging;
using norteNia.Core.Utilities;

using Core.DataMapping.Export.Excel.Style;
using FontStyle = Core.DataMapping.Export.Excel.Style.FontStyle;

#endregion

namespace Core.DataMapping.Export.Excel
{
    ///<summary>
	/// Provides an implementation of the ExcelExporter class.
	///</summary>
	public abstract class ExcelEntityExporter<T> : IEntityExporter<T>
	{
        /// <summary>
        /// Height of each row in the excel sheet
        /// </summary>
        protected const decimal RowHeight = 12.75M;

        /// <summary>
        /// Style to apply to the header fields
        /// </summary>
        protected const string headerStyle = "s1";

        /// <summary>
        /// Style to apply to the default fields
        /// </summary>
        protected const string defaultStyle = "styleDefault";

        /// <summary>
        /// Style to apply to the money fields
        /// </summary>
        protected const string moneyStyle = "styleMoney";

        /// <summary>
        /// Style to apply to the date fields
        /// </summary>
        protected const string dateStyle = "styleDate";

        #region Defines

        /// <summary>
        /// Workbook tag
        /// </summary>
        protected const string Workbook = "Workbook";

        /// <summary>
        /// ExcelWorkbook tag
        /// </summary>
        protected const string ExcelWorkbook = "ExcelWorkbook";

        /// <summary>
        /// Worksheet tag
        /// </summary>
        protected const string Worksheet = "Worksheet";

        /// <summary>
        /// Table tag
        /// </summary>
        protected const string Table = "Table";

        /// <summary>
        /// Column tag
        /// </summary>
        protected const string Column = "Column";

        /// <summary>
        /// Row tag
        /// </summary>
        protected const string Row = "Row";

        /// <summary>
        /// Cell tag
        /// </summary>
        protected const string Cell = "Cell";

        /// <summary>
        /// Data tag
        /// </summary>
        protected const string Data = "Data";

        /// <summary>
        /// Width attribute
        /// </summary>
        protected const string Width = "Width";

        /// <summary>
        /// Height attribute
        /// </summary>
        protected const string Height = "Height";

        /// <summary>
        /// Name attribute
        /// </summary>
        protected const string Name = "Name";

        /// <summary>
        /// ExpandedColumnCount attribute
        /// </summary>
        protected const string ExpandedColumnCount = "ExpandedColumnCount";

        /// <summary>
        /// ExpandedRowCount attribute
        /// </summary>
        protected const string ExpandedRowCount = "ExpandedRowCount";

        /// <summary>
        /// StyleID attribute
        /// </summary>
        protected const string StyleID = "StyleID";

        /// <summary>
        /// Type attribute
        /// </summary>
        protected const string Type = "Type";

        /// <summary>
        /// xmlns attribute
        /// </summary>
        protected const string xmlns = "xmlns";

        /// <summary>
        /// mso-application attribute
        /// </summary>
        protected const string MsoApplication = "mso-application";

        /// <summary>
        /// progid="Excel.Sheet" value
        /// </summary>
        protected const string ExcelSheet = @"progid=""Excel.Sheet""";

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets/Sets an instance of the format provider to use during export
        /// </summary>
        public IObjectFormatter FormatProvider { get; set; }

	    #endregion

        #region Protected Properties

        /// <summary>
        /// Provides an instance of the export config
        /// </summary>
        protected DataMappingConfig Config
        {
            // Read on every access, so the current configuration applies even to an exporter
            // created before that configuration changed.
            get { return DataMappingConfig.Current; }
        }

        /// <summary>
        /// Provides an instance of the table name that this import/export is handling
        /// </summary>
        protected abstract string TableName { get; }

        /// <summary>
        /// Provides the columns config for the export
        /// </summary>
        protected abstract ICollection<ExcelColumnInfo> Columns { get; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initialises a new instance of the <see cref="ExcelEntityExporter{T}"/> class.
        /// </summary>
        protected ExcelEntityExporter(IObjectFormatter formatProvider)
        {
            FormatProvider = formatProvider;
        }

	    #endregion

        #region Exporter Methods

        /// <summary>
        /// Exports all entities of type T to an excel sheet
        /// </summary>
        /// <param name="items">Items to export</param>
        /// <param name="directory">Directory to store the excel sheet in</param>
        /// <returns>Export filename if successful; otherwise null</returns>
        public string ExportItems(ICollection<T> items, string directory, string fileNameTemplate)
        {
            // Create directory, if it doesn't exist
            if (!Directory.Exists(directory))
            {
                // Created before the try block, so a failure here throws to the caller instead of
                // returning null.
                Directory.CreateDirectory(directory);
            }

            // Build the full file name using the passed in filename template
            string fileName = Path.Combine(directory, string.Format(fileNameTemplate, DateTime.Now.Ticks));
           
            // Any failure while writing is logged and reported as a null return; a partly written
            // file may be left on disk.
            try
            {
                // Create filestream
                using (Stream stream = File.Create(fileName))
                {
                    // Create xml settings
                    XmlWriterSettings settings = new XmlWriterSettings { Indent = Config.IndentXmlTags };

                    // Create xml writer
                    using (XmlWriter writer = XmlWriter.Create(stream, settings))
                    {
                        if (writer != null)
                        {
                            // Write out xml header fields
                            writer.WriteProcessingInstruction(MsoApplication, ExcelSheet);
                            // The workbook element is written in the spreadsheet namespace, so its
                            // unprefixed child elements inherit that namespace.
                            writer.WriteStartElement(Workbook, Config.SpreadSheetSchema);
                            // The explicit ss prefix declaration lets the later ss: attributes
                            // reuse one binding instead of declaring it on each element.
                            writer.WriteAttributeString(xmlns, Config.SpreadSheetNamespace, null, Config.SpreadSheetSchema);
                            writer.WriteAttributeString(xmlns, Config.HtmlNamespace, null, Config.HtmlSchema);
                            // An empty ExcelWorkbook element in the Excel namespace; styles and
                            // data must come after it, in this order, because Excel checks the
                            // element order.
                            writer.WriteStartElement(ExcelWorkbook, Config.ExcelSchema);
                            writer.WriteEndElement();

                            // Write out styles
                            WriteStyles(writer);

                            // Write out data
                            WriteData(writer, items);

                            // Closes the workbook element.
                            writer.WriteEndElement();

                            writer.Close();
                        }
                    }

                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
                fileName = null;
            }

            // Return the filename so that it can be downloaded at a later date
            return fileName;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Writes out the styles for the excel sheet
        /// </summary>
        /// <param name="writer">Export writer</param>
        protected virtual void WriteStyles(XmlWriter writer)
        {
            writer.WriteStartElement("Styles");

            WriteStyle(writer, headerStyle, new ExcelStyle
            {
                                                Font = new FontStyle { Bold = 1, Family = Config.FontFamily, Size = Config.FontSize },
                                                Alignment = new Style.Alignment { Horizontal = HorizontalAlignment.Center },
                                                Interior = new InteriorStyle { Color = ColorTranslator.FromHtml(Config.HeaderColor) },
                                                Border = new BorderStyle()
                                            });

            WriteStyle(writer, defaultStyle, new ExcelStyle
            {
                                                 Font = new FontStyle { Bold = 0, Family = Config.FontFamily, Size = Config.FontSize },
                                                 Border = new BorderStyle()
                                             });

            WriteStyle(writer, moneyStyle, new ExcelStyle
            {
                                                Font = new FontStyle { Bold = 0, Family = Config.FontFamily, Size = Config.FontSize },
                                                Alignment = new Style.Alignment { Horizontal = HorizontalAlignment.Right },
                                                NumberFormat = Config.ExcelCurrencyFormat,
                                                Border = new BorderStyle()
                                            });

            WriteStyle(writer, dateStyle, new ExcelStyle
            {
                                              Font = new FontStyle { Bold = 0, Family = Config.FontFamily, Size = Config.FontSize },
                                              Alignment = new Style.Alignment { Horizontal = HorizontalAlignment.Left },
                                              NumberFormat = Config.ExcelDateTimeFormat,
                                              Border = new BorderStyle()
                                          });

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes out the individual style in excel format
        /// </summary>
        /// <param name="writer">Export xml writer</param>
        /// <param name="name">Name of style</param>
        /// <param name="style">Information about style</param>
        protected virtual void WriteStyle(XmlWriter writer, string name, ExcelStyle style)
        {
            writer.WriteStartElement("Style");
            // The ID written here is the name that cells refer to through StyleID, so the style
            // constants and cell StyleIDs must match exactly.
            writer.WriteAttributeString(Config.SpreadSheetNamespace, "ID", Config.SpreadSheetSchema, name);

            // Font Style
            WriteFontStyle(writer, style);

            // Number Format
            WriteNumberFormat(writer, style);

            // Alignment Style
            WriteAlignmentStyle(writer, style);

            // Interior Style
            WriteInteriorStyle(writer, style);

            // Border Style
            WriteBorderStyle(writer, style);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes out the font style to the excel sheet
        /// </summary>
        /// <param name="writer">Xml export writer</param>
        /// <param name="style">Excel style to handle</param>
        protected virtual void WriteFontStyle(XmlWriter writer, ExcelStyle style)
        {
            if (style.Font != null)
            {
                writer.WriteStartElement("Font");
                writer.WriteAttributeString(Config.SpreadSheetNamespace, "FontName", Config.SpreadSheetSchema, style.Font.Family);
                writer.WriteAttributeString(Config.SpreadSheetNamespace, "Size", Config.SpreadSheetSchema, style.Font.Size.ToString());
                // Bold is written as the number 1 or 0, the form Excel expects, which is why
                // FontStyle holds it as a number rather than a bool.
                writer.WriteAttributeString(Config.SpreadSheetNamespace, "Bold", Config.SpreadSheetSchema, style.Font.Bold.ToString());
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes out the number format style to the excel sheet
        /// </summary>
        /// <param name="writer">Xml export writer</param>
        /// <param name="style">Excel style to handle</param>
        protected virtual void WriteNumberFormat(XmlWriter writer, ExcelStyle style)
        {
            // Null and empty formats both leave out the NumberFormat element, so the cell falls
            // back to Excel's general format.
            if (!string.IsNullOrEmpty(style.NumberFormat))
            {
                writer.WriteStartElement("NumberFormat");
                writer.WriteAttributeString(Config.SpreadSheetNamespace, "Format", Config.SpreadSheetSchema, style.NumberFormat);
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes out the aligment style to the excel sheet
        /// </summary>
        /// <param name="writer">Xml export writer</param>
        /// <param name="style">Excel style to handle</param>
        protected virtual void WriteAlignmentStyle(XmlWriter writer, ExcelStyle style)
        {
            if (style.Alignment != null)
            {
                writer.WriteStartElement("Alignment");
                writer.WriteAttributeString(Config.SpreadSheetNamespace, "Horizontal", Config.SpreadSheetSchema, style.Alignment.Horizontal.ToString());
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes out the interior style to the excel sheet
        /// </summary>
        /// <param name="writer">Xml export writer</param>
        /// <param name="style">Excel style to handle</param>
        protected virtual void WriteInteriorStyle(XmlWriter writer, ExcelStyle style)
        {
            if (style.Interior != null)
            {
                writer.WriteStartElement("Interior");
                // Colours come out as an HTML colour string; a named configured colour such as
                // "Red" can be written back as a name rather than a #RRGGBB value.
                writer.WriteAttributeString(Config.SpreadSheetNamespace, "Color", Config.SpreadSheetSchema, ColorTranslator.ToHtml(style.Interior.Color));
                writer.WriteAttributeString(Config.SpreadSheetNamespace, "Pattern", Config.SpreadSheetSchema, style.Interior.Style.ToString());
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes out the border style to the excel sheet
        /// </summary>
        /// <param name="writer">Xml export writer</param>
        /// <param name="style">Excel style to handle</param>
        protected virtual void WriteBorderStyle(XmlWriter writer, ExcelStyle style)
        {
            if (style.Border != null)
            {
                // All four sides are always written together; a BorderStyle sets each side on its
                // own.
                writer.WriteStartElement("Borders");

                // Bottom Border
                writer.WriteStartElement("Border");
                writer.WriteAttributeString(Config.SpreadSheetNamespace, "Position", Config.SpreadSheetSchema, "Bottom");
                writer.WriteAttributeString(Config.SpreadSheetNamespace, "LineStyle", Config.SpreadSheetSchema, style.Border.BottomLineStyle.ToString());
                writer.WriteAttributeString(Config.SpreadSheetNamespace, "Weight", Config.SpreadSheetSchema, style.Border.BottomWeight.ToString());
                writer.WriteEndElement();

                // Left Border
                writer.WriteStartElement("Border");
                writer.WriteAttributeString(Config.SpreadSheetNamespace, "Position", Config.SpreadSheetSchema, "Left");
                writer.WriteAttributeString(Config.SpreadSheetNamespace, "LineStyle", Config.SpreadSheetSchema, style.Border.LeftLineStyle.ToString());
                writer.WriteAttributeString(Config.SpreadSheetNamespace, "Weight", Config.SpreadSheetSchema, style.Border.LeftWeight.ToString());
                writer.WriteEndElement();

                // Right Border
                writer.WriteStartElement("Border");
                writer.WriteAttributeString(Config.SpreadSheetNamespace, "Position", Config.SpreadSheetSchema, "Right");
                writer.WriteAttributeString(Config.SpreadSheetNamespace, "LineStyle", Config.SpreadSheetSchema, style.Border.RightLineStyle.ToString());
                writer.WriteAttributeString(Config.SpreadSheetNamespace, "Weight", Config.SpreadSheetSchema, style.Border.RightWeight.ToString());
                writer.WriteEndElement();

                // Top Border
                writer.WriteStartElement("Border");
                writer.WriteAttributeString(Config.SpreadSheetNamespace, "Position", Config.SpreadSheetSchema, "Top");
                writer.WriteAttributeString(Config.SpreadSheetNamespace, "LineStyle", Config.SpreadSheetSchema, style.Border.TopLineStyle.ToString());
                writer.WriteAttributeString(Config.SpreadSheetNamespace, "Weight", Config.SpreadSheetSchema, style.Border.TopWeight.ToString());
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Gets the appropriate style based on the field being output
        /// </summary>
        /// <param name="value">Value being output</param>
        /// <returns>Style name to use</returns>
        protected virtual string GetStyle(object value)
        {
            string style = defaultStyle;

            // Null, DBNull and strings always get the default style; only boxed decimals and
            // DateTimes get their own styles.
            if ((value != null) && (value != DBNull.Value) && !(value is string))
            {
                // Only an exact decimal matches; double, float and int values keep the default
                // style.
                if (value is decimal)
                {
                    style = moneyStyle;
                }

                if (value is DateTime)
                {
                    // Dates use the date-time display format, so a date-only value will show a
                    // time of midnight.
                    style = dateStyle;
                }
            }

            return style;
        }

        /// <summary>
        /// Writes out all the data in the sheet
        /// </summary>
        /// <param name="writer">Export writer</param>
        /// <param name="items">Items to write out</param>
        protected virtual void WriteData(XmlWriter writer, ICollection<T> items)
        {
            writer.WriteStartElement(Worksheet);
            writer.WriteAttributeString(Config.SpreadSheetNamespace, Name, Config.SpreadSheetSchema, TableName);

            writer.WriteStartElement(Table);
            // Excel rejects the file if a row holds more cells than this count, so WriteItem must
            // never write more cells per row than there are columns.
            writer.WriteAttributeString(Config.SpreadSheetNamespace, ExpandedColumnCount, Config.SpreadSheetSchema, Columns.Count.ToString());
            // Four more than the item count, covering the blank row, the header row and some spare
            // rows; Excel refuses a file whose rows exceed this count, so a WriteItem that writes
            // more than one row per item would need a larger figure.
            writer.WriteAttributeString(Config.SpreadSheetNamespace, ExpandedRowCount, Config.SpreadSheetSchema, (items.Count + 4).ToString());

            // Write table header
            WriteTableHeader(writer);

            // Write data sets
            foreach (T item in items)
            {
               WriteItem(writer, item);
            }

            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Hook to write out entities and the data to output
        /// </summary>
        /// <param name="writer">Xml writer to use</param>
        /// <param name="item">Item to write out</param>
        protected abstract void WriteItem(XmlWriter writer, T item);

        /// <summary>
        /// Writes out the table header fields
        /// </summary>
        /// <param name="writer">Export writer</param>
        protected virtual void WriteTableHeader(XmlWriter writer)
        {
            foreach (ExcelColumnInfo info in Columns)
            {
                writer.WriteStartElement(Column);
                // Column width is written as a whole number; the column name is also written as
                // element text, which does not add a visible header cell.
                writer.WriteAttributeString(Config.SpreadSheetNamespace, Width, Config.SpreadSheetSchema, info.Width.ToString());
                writer.WriteValue(info.Name);
                writer.WriteEndElement();
            }

            // Write blank row fields
            writer.WriteStartElement(Row);
            // The first row is left empty, so headers fall on the second row and data starts on
            // the third, matching the XPath header and data queries in DataMappingConfig.
            writer.WriteAttributeString(Config.SpreadSheetNamespace, Height, Config.SpreadSheetSchema, XmlConvert.ToString(RowHeight));
            writer.WriteEndElement();
            
            writer.WriteStartElement(Row);
            writer.WriteAttributeString(Config.SpreadSheetNamespace, Height, Config.SpreadSheetSchema, XmlConvert.ToString(RowHeight));

            foreach (ExcelColumnInfo info in Columns)
            {
                // Header cells always take the header style and the String type, whatever type the
                // column declares.
                WriteCell(writer, info.Name, headerStyle, ExcelColumnType.String);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes out the cell definition with string type
        /// </summary>
        /// <param name="writer">Xml export writer</param>
        /// <param name="value">Value to write</param>
        protected virtual void WriteCell(XmlWriter writer, object value)
        {
            WriteCell(writer, value, defaultStyle, ExcelColumnType.String);
        }

        /// <summary>
        /// Writes out the cell definition with provided type
        /// </summary>
        /// <param name="writer">Xml export writer</param>
        /// <param name="value">Value to write</param>
        protected virtual void WriteCell(XmlWriter writer, object value, ExcelColumnType type)
        {
            WriteCell(writer, value, defaultStyle, type);
        }

        /// <summary>
        /// Writes out the cell definition with provided style and type
        /// </summary>
        /// <param name="writer">Xml export writer</param>
        /// <param name="value">Value to write</param>
        /// <param name="style">Style to use</param>
        /// <param name="type">Type of cell</param>
        protected virtual void WriteCell(XmlWriter writer, object value, string style, ExcelColumnType type)
        {
            writer.WriteStartElement(Cell);
            writer.WriteAttributeString(Config.SpreadSheetNamespace, StyleID, Config.SpreadSheetSchema, style);

            writer.WriteStartElement(Data);
            writer.WriteAttributeString(Config.SpreadSheetNamespace, Type, Config.SpreadSheetSchema, type.ToString());
            // The value passes through the format provider, so the cell's Type must agree with
            // that text; for example, decimal text formatted with a comma separator inside a
            // Number cell makes Excel reject the file.
            writer.WriteValue(FormatProvider.FormatObject(value));
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Formats the html code based on config
        /// </summary>
        /// <param name="description">Html to format</param>
        /// <returns>Formatted html</returns>
        protected virtual string FormatHtml(string description)
        {
            string formattedDescription = description;

            // When tag stripping is off, HTML goes out unchanged; the XmlWriter escapes it as cell
            // text.
            if (Config.StripTags)
            {
                formattedDescription = TextUtility.StripTags(description);
            }

            return formattedDescription;
        }

        /// <summary>
        /// Converts the value into a string
        /// </summary>
        /// <param name="value">Boolean value to convert</param>
        /// <returns>String representation of the bool value</returns>
        protected virtual string ConvertToString(bool? value)
        {
            // Null counts as No, so a missing flag cannot be told apart from false in the sheet.
            if (!value.HasValue || !value.Value)
            {
                return Config.No;
            }

            return Config.Yes;
        }

        #endregion
	}
}
