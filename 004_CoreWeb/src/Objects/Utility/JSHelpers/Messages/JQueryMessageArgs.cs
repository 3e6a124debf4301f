/*
 * Holds option objects that JSHelper serializes to JSON for the client-side message box and
 * collapsable block. Their public fields become JSON members with the same names, so the defaults
 * here are what the script receives unless a caller or constructor changes them. JQueryMessageArgs
 * constructors chain through the title constructor, each adding one or two settings.
 */
namespace Core.Web.Objects.Utility.JSHelpers.Messages
{
	public class JQueryCollapsableBoxArgs
	{
		public string expandedClass = "expanded";
		public string expandedText = "collapse";
		public string collapsedText = "expand";
	}

	public class JQueryMessageArgs
	{
		public const string NoEffect = "none";
		public const string FadeOutEffect = "fadeOut";
		public const string Error = "Error";
		public const string Notification = "Notification";

		public int top;

		public bool modal;

		public bool showTitle = true;

		public string title = "Message Box";

		public string messageType = Notification;

		public bool autoClose = true;

		public int autoCloseInterval = 5000;

		public bool showCloseLink = true;

		public bool showKeptLink = true;

		public string hideEffect = FadeOutEffect;

		/// <summary>
		/// When null, width is serialized as null.
		/// </summary>
		public int? width = null;

		public string faderClass = "Fader";

		public string className = "Popup";

		public int outerRound = 23;

		public int innerRound = 9;

		public JQueryMessageArgs()
		{
		}

		public JQueryMessageArgs(string title)
		{
			this.showTitle = true;
			this.title = title;
		}
		public JQueryMessageArgs(string title, string messageType)
			: this(title)
		{
			this.messageType = messageType;
		}
		public JQueryMessageArgs(string title, bool modal)
			: this(title)
		{
			this.modal = modal;
		}
		public JQueryMessageArgs(string title, int? width)
			: this(title)
		{
			this.width = width;
		}
		public JQueryMessageArgs(string title, bool modal, int? width)
			: this(title, modal)
		{
			this.width = width;
		}
		public JQueryMessageArgs(string title, string messageType, bool modal)
			: this(title, messageType)
		{
			this.modal = modal;
		}
		public JQueryMessageArgs(string title, string messageType, int? width)
			: this(title, messageType)
		{
			this.width = width;
		}
		public JQueryMessageArgs(string title, string messageType, bool modal, int? width)
			: this(title, messageType, modal)
		{
			this.width = width;
		}

		/// <summary>
		/// With an int as the fourth argument, overload resolution picks this constructor over the
		/// one taking an int? width. To set a width together with messageType, pass a nullable
		/// value.
		/// </summary>
		public JQueryMessageArgs(string title, string messageType, bool autoClose, int autoCloseInterval)
			: this(title, messageType)
		{
			this.showCloseLink = true;
			this.autoClose = autoClose;
			this.autoCloseInterval = autoCloseInterval;
		}
	}
}
