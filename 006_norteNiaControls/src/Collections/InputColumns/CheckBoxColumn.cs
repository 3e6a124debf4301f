using norteNia.DAL.BusinessObjects;
using norteNia.Controls.Inputs;
using norteNia.Controls.Collections.Config;
using norteNia.Core.Config.Constants;

namespace norteNia.Controls.Collections.InputColumns
{
	/// <summary>
	/// Represents the column with boolean property which can be bound to 
	/// a check box control.
	/// </summary>
	public class CheckBoxColumn:InputColumn
	{
		/// <summary>
		/// Generates an instance of the check box control, which will be
		/// appended to the grid's controls collection.
		/// </summary>
		/// <returns></returns>
		public virtual CheckBox CreateCheckBox()
		{
			return new CheckBox();
		}

		/// <summary>
		/// See base.
		/// </summary>
		/// <param name="primaryKey"></param>
		/// <returns></returns>
		public override IValidatorInput CreateControl(int? primaryKey)
		{
			CheckBox result = CreateCheckBox();
			// ControlCssClass is applied even when empty, so it overwrites any default the check
			// box had.
			result.CssClass = ControlCssClass;
			return result;
		}
	}
}
