/*
 * Drop-down grid column whose edit input is an AttributeDropDownList. Everything else comes from
 * this document's DropDownListColumn.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using norteNia.Controls;
using norteNia.Controls.Inputs;

namespace Core.Web.Objects.Controls.InputColumns
{
	public class AttributeDropDownColumn : DropDownListColumn
	{
		protected override IValidatorInput CreateInput()
		{
			return new AttributeDropDownList();
		}
	}
}
