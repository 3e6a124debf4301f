/*
 * Grid column that writes a row property through the format provider, or writes DefaultValue when
 * the property is null.
 */
using norteNia.Core.Config.Constants;
using norteNia.Controls.Collections.GridColumns;
using System.Web.UI;
using norteNia.DAL.BusinessObjects;
using Core.Web.Constants;

namespace Core.Web.Admin.Controls.Grids
{
    public class NullDefaultGridColumn : GridColumn
    {
        private string defaultValue = "Default";
        
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }
        
        public override void RenderValue(IBusinessObject item, HtmlTextWriter writer, bool isActive)
        {
            // Only null falls back; an empty string counts as a value and is written as it is.
            object value = item.GetProperty(PropertyName);
            if (value != null)
                writer.Write(FormatProvider.FormatObject(value));
            else 
                writer.Write(FormatProvider.FormatObject(DefaultValue));

        }
    }
}
