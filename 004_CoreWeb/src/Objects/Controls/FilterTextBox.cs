/*
 * Library filter text box that takes the configured admin filter CSS class. Through IExtendedInput
 * it appends itself to a given container's Controls collection.
 */
using System.Web.UI;
using Core.Web.Constants;
using norteNia.Controls.Inputs;
using norteNia.Core.Config.Constants;
using norteNia.ExtendedControls.Inputs;
using AFilterTextBox=norteNia.Controls.Filters.FilterTextBox;

namespace Core.Web.Objects.Controls
{
	public class FilterTextBox : AFilterTextBox, IExtendedInput
	{
		public FilterTextBox()
		{
			CssClass = Config<CssConstants>.Current.AdminFilterTextBoxClass;
		}

		#region IExtendedInput Members

		public void AddToContainer( Control container )
		{
			container.Controls.Add( this );
		}
		#endregion
	}
}
