using System;

namespace norteNia.Core.Utilities {
	/// <summary>
	/// The application's clock.
	/// </summary>
	public static class DateTimeUtility {
		public static DateTime Now {
			get { return DateTime.Now; }
		}
	}
}
