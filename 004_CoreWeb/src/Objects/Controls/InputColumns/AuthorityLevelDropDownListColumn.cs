/*
 * Drop-down grid column, based on this document's DropDownListColumn, whose edit input is an
 * AuthorityLevelDropDownList while the base's grid field view renderer is kept.
 */
using System.Web.UI;
using Core.Web.Constants;
using norteNia.Controls;
using norteNia.Controls.Inputs;
using norteNia.Core.Config.Constants;

namespace Core.Web.Objects.Controls.InputColumns
{
	public class AuthorityLevelDropDownListColumn : DropDownListColumn
	{
		protected override IValidatorInput CreateInput()
		{
			return new AuthorityLevelDropDownList();
		}
	}
}
