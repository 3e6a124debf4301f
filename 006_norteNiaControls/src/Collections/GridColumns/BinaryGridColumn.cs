using System.Web.UI;

using norteNia.Core.Utilities;
using norteNia.DAL.BusinessObjects;

namespace norteNia.Controls.Collections.GridColumns
{
    /// <summary>
    /// Provides a definition for a column with boolean values inside of <see cref="DataGrid"/>
    /// </summary>
    public class BinaryGridColumn : GridColumn
    {
        
        private string trueValue = "True";
        private string falseValue = "False";

        /// <summary>
        /// Called by the <see cref="DataGrid"/> to render
        /// the cell content into <see cref="HtmlTextWriter"/> stream
        /// </summary>
        /// <param name="item">Business object instance</param>
        /// <param name="writer"><see cref="HtmlTextWriter"/> object that receives the rendered content</param>
        /// <param name="isActive">Indicates a cell rendered as currently active</param>
        public override void RenderValue(IBusinessObject item, HtmlTextWriter writer, bool isActive)
        {
            // Any value that is not a boxed bool, including null, renders as the false text.
            bool? booleanValue = item.GetProperty(PropertyName) as bool?;

            if (booleanValue.HasValue && booleanValue.Value)
            {
                writer.Write(TextUtility.FormatText(trueValue));
            }
            else
            {
                writer.Write(TextUtility.FormatText(falseValue));
            }
        }

        /// <summary>
        /// Gets or sets the text that should be used if value is true
        /// </summary>
        public string TrueValue
        {
            get { return trueValue; }
            set { trueValue = value; }
        }

        /// <summary>
        /// Gets or sets the text that should be used if value is false
        /// </summary>
        public string FalseValue
        {
            get { return falseValue; }
            set { falseValue = value; }
        }
    }
}
