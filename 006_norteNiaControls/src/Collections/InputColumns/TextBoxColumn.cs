using norteNia.DAL.BusinessObjects;
using norteNia.Controls.Inputs;
using norteNia.Controls.Collections.Config;
using norteNia.Core.Config.Constants;

namespace norteNia.Controls.Collections.InputColumns
{
	/// <summary>
	/// Represents input column in the type of the text box.
	/// </summary>
	public class TextBoxColumn : InputColumn
	{
		/// <summary>
		/// Creates an instance of the TextBox control.
		/// </summary>
		/// <returns></returns>
		public virtual TextBox CreateTextBox()
		{
			return new TextBox();
		}

		/// <summary>
		/// See base.
		/// </summary>
		/// <param name="primaryKey"></param>
		/// <returns></returns>
		public override IValidatorInput CreateControl(int? primaryKey)
		{
			TextBox input = CreateTextBox();
			// ControlCssClass is applied even when empty, replacing any default class on the text
			// box.
			input.CssClass = ControlCssClass;
			return input;
		}
	}
}
