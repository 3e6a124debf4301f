using System;

namespace norteNia.Controls.Collections
{
	/// <summary>
	/// Defines arguments for IRowCollection.ModeChanged event.
	/// </summary>
	public class GridRowModeChangeEventArgs:EventArgs
	{
		private GridRowMode mode;
		/// <summary>
		/// Nullable because the event arguments may carry no row id.
		/// </summary>
		private int? id;

		/// <summary>
		/// Stores the row's mode.
		/// </summary>
		public GridRowMode Mode
		{
			get { return mode; }
			set { mode = value; }
		}

		/// <summary>
		/// Stores the row's id.
		/// </summary>
		public int? Id
		{
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// The id may be null.
		/// </summary>
		public GridRowModeChangeEventArgs(int? id, GridRowMode mode)
		{
			this.mode = mode;
			this.id = id;
		}
	}
}
