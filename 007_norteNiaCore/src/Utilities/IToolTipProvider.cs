using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace norteNia.Core.Utilities {
	/// <summary>
	/// Adds client-side tooltips to rendered markup and controls.
	/// </summary>
	public interface IToolTipProvider {
		void AddToolTip(HtmlTextWriter writer, string toolTip);

		void AddToolTip(HtmlControl control, string toolTip);

		void AddToolTip(WebControl control, string toolTip);
	}
}
