using norteNia.Controls.Inputs;

using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Orders;

using norteNia.BLL;

namespace Core.Web.Objects.Controls.InputColumns
{
	/// <summary>
	/// Represents a field view renderer of drop down list which is used for editable only parent entity.
	/// </summary>
	public class ParentDropDownListColumn<T> : DropDownListColumn
		where T : class, IBusinessObject, new()
	{
		protected override IValidatorInput CreateInput()
		{
			// No input control is created, so this column never edits the parent value and
			// InitializeInput receives null.
			return null;
		}
    }
}
