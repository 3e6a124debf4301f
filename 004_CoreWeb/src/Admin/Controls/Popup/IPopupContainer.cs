using System.Collections.Generic;

namespace Core.Web.Admin.Controls.Popup
{
	/// <summary>
	/// Popup window that hosts an inner control and passes parameters to it.
	/// </summary>
	public interface IPopupContainer
	{
		/// <summary>
		/// Gets the parameters passed between the page and the inner control.
		/// </summary>
		Dictionary<string, object> Parameters { get; }

		/// <summary>
		/// Gets the javascript reference that shows and hides the window.
		/// </summary>
		string ShowHideReference { get; }

		/// <summary>
		/// Fires the event raised when the popup is closed.
		/// </summary>
		void FireClosedEvent();
	}
}
