namespace Core.DataMapping.Export.Excel.Style {
	/// <summary>
	/// Represents a style font style in an XLS document.
	/// </summary>
	public class FontStyle {

		/// <summary>
		/// Gets/Sets font family.
		/// </summary>
		public string Family {
			get;
			set;
		}

		/// <summary>
		/// Gets/Sets font size.
		/// </summary>
		public int Size {
			get;
			set;
		}

		/// <summary>
		/// Gets/Sets font boldness.
		/// </summary>
		public int Bold {
			// Boldness is an integer rather than a flag.
			get;
			set;
		}

	}
}
