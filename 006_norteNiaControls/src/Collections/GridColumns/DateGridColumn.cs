using System;
using System.Web.UI;

using norteNia.DAL.BusinessObjects;
using norteNia.DAL.MetaData;
using norteNia.Core.Utilities;
using norteNia.Controls.Constants;
using CoreConfig = norteNia.Core.Config.Constants;

namespace norteNia.Controls.Collections.GridColumns
{
    /// <summary>
    /// Provides a definition for a column with <see cref="DateTime"/> values inside of <see cref="DataGrid"/>.
    /// </summary>
    public class DateGridColumn : GridColumn
    {
        private string emptyValue = CoreConfig.Config<ControlConstants>.Current.Never;
        #region Public members

        /// <summary>
        /// Gets or sets string representation of the null date.
        /// 
        /// Null date is constant not equal to the <c>null</c> of the used programming language
        /// which designates the non-existence of the value of <see cref="DateTime"/> or <see cref="DateTime?"/>
        /// types.
        /// </summary>
        public string EmptyValue
        {
            get { return emptyValue; }
            set { emptyValue = value; }
        }

        /// <summary>
        /// Called by the <see cref="DataGrid"/> to render
        /// the cell content into <see cref="HtmlTextWriter"/> stream
        /// </summary>
        /// <param name="item">Business object instance</param>
        /// <param name="writer"><see cref="HtmlTextWriter"/> object that receives the rendered content</param>
        /// <param name="isActive">Indicates a cell rendered as currently active</param>
        public override void RenderValue(IBusinessObject item, HtmlTextWriter writer, bool isActive)
        {
            object propertyValue = item.GetProperty(PropertyName);

            // Both checks match a boxed DateTime because a boxed nullable is either null or a
            // plain DateTime; a null value or any other type shows EmptyValue.
            if (propertyValue is DateTime || propertyValue is DateTime?)
            {
                writer.Write(FormatProvider.FormatDate((DateTime?)propertyValue));
            }
            else
            {
                writer.Write(EmptyValue);
            }
        }

        #endregion
    }
}
