/*
 * Button whose CSS class falls back to a fixed pair of classes whenever none is set; it also
 * carries a settable Title.
 */
using System.Web.UI.WebControls;
using System.Web.UI;

namespace Core.Web.Controls.Common
{
	public class SpanButton : Button
	{
		#region Params

		private const string defaultCssClass = "InputButton InputButtonViewA";

		#endregion

		#region Properties

		public string Title { get; set; }

		#endregion

		#region Overrides

		public override string CssClass
		{
			get
			{
				var cssClass = base.CssClass;
				
				// An empty string set explicitly also falls back to the default pair.
				if (string.IsNullOrEmpty(cssClass))
					cssClass = SpanButton.defaultCssClass;

				return cssClass;
			}
			set
			{
				base.CssClass = value;
			}
		}

		#endregion
	}
}
