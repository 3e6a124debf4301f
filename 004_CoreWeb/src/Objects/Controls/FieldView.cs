/*
 * Field view whose text preparation, with NoWrap on by default, turns spaces into non-breaking
 * spaces through TextUtility. With NoWrap off, the text passes through unchanged.
 */
using norteNia.Core.Utilities;
using GFieldView = norteNia.Controls.Inputs.FieldView;

namespace Core.Web.Objects.Controls
{
	public class FieldView : GFieldView
	{
		private bool noWrapNbsp = true;
		public bool NoWrap
		{
			get { return noWrapNbsp; }
			set { noWrapNbsp = value; }
		}

		protected override string PrepareText(string text)
		{
			if (!NoWrap)
			{
				return text;
			}
			return TextUtility.SpaceToNbsp(text);
		}
	}
}
