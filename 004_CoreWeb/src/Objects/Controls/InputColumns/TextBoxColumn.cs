using norteNia.Controls;
using norteNia.Controls.Inputs;
using norteNia.Controls.Collections.InputColumns;
using norteNia.Validation;

using Core.Web.Objects.Controls.Renderers;

namespace Core.Web.Objects.Controls.InputColumns
{
	/// <summary>
	/// This control represents a field view specialized for TextBox controls.
	/// </summary>
	public class TextBoxColumn : norteNia.Controls.Collections.InputColumns.TextBoxColumn
	{
		/// <summary>
		/// Creates new instance of specialized TextBox control.
		/// </summary>
		/// <returns>Value of TextBox control.</returns>
		public override norteNia.Controls.Inputs.TextBox CreateTextBox()
		{
			// Returns this project's TextBox type rather than the framework default.
			return new TextBox();
		}

		/// <summary>
		/// Gets instance of customized FieldViewRenderer class.
		/// </summary>
		public override IFieldViewRenderer FieldViewRenderer
		{
			get
			{
				// A new renderer is created on every read, so no state is shared between calls.
				return new GridFieldViewRenderer();
			}
		}
	}
}
