/*
 * Base drop-down grid column here: it edits with a DropDownList and displays through a new
 * GridFieldViewRenderer on each read. The attribute and authority-level columns derive from it and
 * replace only the input.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Core.Web.Objects.Controls.Renderers;
using norteNia.Controls;
using norteNia.Controls.Collections.InputColumns;
using norteNia.Controls.Inputs;

namespace Core.Web.Objects.Controls.InputColumns
{
	public class DropDownListColumn : norteNia.Controls.Collections.InputColumns.DropDownListColumn
	{
		protected override IValidatorInput CreateInput()
		{
			return new DropDownList();
		}
		
		public override IFieldViewRenderer FieldViewRenderer
		{
			get
			{
				return new GridFieldViewRenderer();
			}
		}
	}
}
