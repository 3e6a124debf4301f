using System.Drawing;
using System.Drawing.Drawing2D;


namespace Core.DataMapping.Export.Excel.Style {
	/// <summary>
	/// Represents a style interior style in an XLS document.
	/// </summary>
	public class InteriorStyle {

		/// <summary>
		/// Gets/Sets color.
		/// </summary>
		public Color Color {
			get;
			set;
		}

		/// <summary>
		/// Gets/Sets interior pattern style.
		/// </summary>
		public DashStyle Style {
			// Pattern style reuses the drawing dash style values.
			get;
			set;
		}
		
	}
}
