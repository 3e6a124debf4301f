using norteNia.Controls.Inputs;
using System.Web.UI;

namespace norteNia.Controls.Collections.InputColumns
{
	/// <summary>
	/// Default implementation of the IFieldViewRenderer interface.
	/// </summary>
	public class DefaultFieldViewRenderer : IFieldViewRenderer
	{
		/// <summary>
		/// Renders validation error message if the input is currently invalid.
		/// </summary>
		/// <param name="writer"></param>
		/// <param name="input"></param>
		public void RenderFieldView(HtmlTextWriter writer, IValidatorInput input)
		{
			// Valid inputs render nothing; an invalid one renders a small marker whose title shows
			// the error text.
			if(!input.IsValid)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Title, input.ErrorMessage);
				writer.RenderBeginTag(HtmlTextWriterTag.Acronym);
				writer.Write("e");
				writer.RenderEndTag();
			}
		}
	}
}
