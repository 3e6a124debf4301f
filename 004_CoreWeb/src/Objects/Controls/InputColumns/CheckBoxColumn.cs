/*
 * Library check box column that displays its values through a GridFieldViewRenderer, creating a
 * new renderer on each read of the property.
 */
using System.Web.UI;
using Core.Web.Objects.Controls.Renderers;
using norteNia.Controls;
using norteNia.Controls.Collections.InputColumns;
using norteNia.Controls.Inputs;

namespace Core.Web.Objects.Controls.InputColumns
{
	public class CheckBoxColumn : norteNia.Controls.Collections.InputColumns.CheckBoxColumn
	{
		public override IFieldViewRenderer FieldViewRenderer
		{
			get
			{
				return new GridFieldViewRenderer();
			}
		}
	}
}
