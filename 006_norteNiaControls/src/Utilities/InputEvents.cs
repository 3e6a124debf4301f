namespace norteNia.Controls.Utilities
{
	/// <summary>
	/// Represents an enumeration of client scripts, that should be added to web-controls attributes collection to handle events.
	/// </summary>
    public class InputEvents
    {
		/// <summary>
		/// Mouse click event.
		/// </summary>
		public const string Click = "onclick";

		/// <summary>
		/// Value of the input is changed event.
		/// </summary>
		public const string Change = "onchange";

		/// <summary>
		/// When an element gains focus.
		/// </summary>
		public const string   Focus = "onfocus";

		/// <summary>
		/// When an element losts focus.
		/// </summary>
		public const string   Blur  = "onblur";

		/// <summary>
		/// Key pressed event, used as an attribute name with InputsUtility.AddHandler.
		/// </summary>
		public const string KeyDown = "onkeydown";
    }
}
