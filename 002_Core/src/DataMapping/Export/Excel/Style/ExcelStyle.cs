namespace Core.DataMapping.Export.Excel.Style {
	/// <summary>
	/// Represents a style in an XLS document.
	/// </summary>
	public class ExcelStyle {

		/// <summary>
		/// Gets/Sets font information.
		/// </summary>
		public FontStyle Font {
			get;
			set;
		}

		/// <summary>
		/// Gets/Sets interior information.
		/// </summary>
		public InteriorStyle Interior {
			get;
			set;
		}

		/// <summary>
		/// Gets/Sets border information.
		/// </summary>
		public BorderStyle Border {
			get;
			set;
		}

		/// <summary>
		/// Gets/Sets aligment information.
		/// </summary>
		public Alignment Alignment {
			get;
			set;
		}

		/// <summary>
		/// Gets/Sets number format.
		/// </summary>
		public string NumberFormat {
			get;
			set;
		}

	}
}
