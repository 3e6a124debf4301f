namespace Core.DataMapping.Export.Excel.Style {
	/// <summary>
	/// Represents a style border in an XLS document.
	/// </summary>
	public class BorderStyle {

		/// <summary>
		/// Line styles start at the enum default while weights start at 1.
		/// </summary>
		private BorderLineStyle bottomLineStyle;
		private BorderLineStyle topLineStyle;
		private BorderLineStyle leftLineStyle;
		private BorderLineStyle rightLineStyle;

		/// <summary>
		/// Each side's weight defaults to 1 until set.
		/// </summary>
		private int topWeight = 1;
		private int bottomWeight = 1;
		private int leftWeight = 1;
		private int rightWeight = 1;

		/// <summary>
		/// Gets/Sets bottom line style.
		/// </summary>
		public BorderLineStyle BottomLineStyle {
			get { return bottomLineStyle; }
			set { bottomLineStyle = value; }
		}

		/// <summary>
		/// Gets/Sets top line style.
		/// </summary>
		public BorderLineStyle TopLineStyle {
			get { return topLineStyle; }
			set { topLineStyle = value; }
		}

		/// <summary>
		/// Gets/Sets left line style.
		/// </summary>
		public BorderLineStyle LeftLineStyle {
			get { return leftLineStyle; }
			set { leftLineStyle = value; }
		}

		/// <summary>
		/// Gets/Sets right line style.
		/// </summary>
		public BorderLineStyle RightLineStyle {
			get { return rightLineStyle; }
			set { rightLineStyle = value; }
		}

		/// <summary>
		/// Gets/Sets top weight.
		/// </summary>
		public int TopWeight {
			get { return topWeight; }
			set { topWeight = value; }
		}

		/// <summary>
		/// Gets/Sets bottom weight.
		/// </summary>
		public int BottomWeight {
			get { return bottomWeight; }
			set { bottomWeight = value; }
		}

		/// <summary>
		/// Gets/Sets left weight.
		/// </summary>
		public int LeftWeight {
			get { return leftWeight; }
			set { leftWeight = value; }
		}

		/// <summary>
		/// Gets/Sets right weight.
		/// </summary>
		public int RightWeight {
			get { return rightWeight; }
			set { rightWeight = value; }
		}
		
	}
}
