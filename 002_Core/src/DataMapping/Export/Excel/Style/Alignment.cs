namespace Core.DataMapping.Export.Excel.Style {
	/// <summary>
	/// Represents a style alignment in an XLS document.
	/// </summary>
	public class Alignment {
	
		/// <summary>
		/// Gets/Sets the horizontal alignment. 
		/// </summary>
		public HorizontalAlignment Horizontal {
			get;
			set;
		}

	}
}
