using System;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.EventArguments;
using norteNia.Core.Config.Constants;
using norteNia.Core.Security;
using norteNia.Controls.Collections.Config;

namespace norteNia.Controls.Collections.GridColumns
{
	/// <summary>
	/// Represents text which when clicked initiate user-defined server-side event.
	/// </summary>
	public class ClickActionColumn:ActionColumn
	{
		public event EventHandler<EventArgs<int>> ColumnClicked;

		/// <summary>
		/// An empty prefix by default; it must differ between click columns in one grid, otherwise
		/// their postbacks match the same pattern.
		/// </summary>
		private string actionPrefix = string.Empty;
		
		/// <summary>
		/// See base.
		/// </summary>
		/// <param name="id"></param>
		public override void  ColumnClickHandler(int id)
		{
			// The event is raised only for rows that pass validation.
			if (RowCollection.Validate(id))
			{
				FireColumnClickedEvent(id);
			}
		}
		
		/// <summary>
		/// Indicates if the column is active and the click should be initiated.
		/// The column is active when the row is in the view mode.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public override bool IsActive(IBusinessObject item)
		{
			// Active only in view mode, so clicks are not offered while the row is being edited.
			return GridRowMode.View.Equals(RowCollection.GetRowMode(item.PrimaryKeyValue));
		}

		/// <summary>
		/// See base.
		/// </summary>
		public override string ActionTemplate
		{
			// The prefix goes on both the template and the pattern so that a postback built from
			// one is parsed back by the other.
			get { return actionPrefix + Config<GridConfig>.Current.ColumnClickActionTemplate; }
		}

		/// <summary>
		/// See base.
		/// </summary>
		public override string ActionPattern
		{
			get { return actionPrefix + Config<GridConfig>.Current.ColumnClickActionPattern; }
		}

		/// <summary>
		/// Stores the action prefix is used to distinguish different action columns
		/// within the same grid.
		/// </summary>
		public string ActionPrefix
		{
			get { return actionPrefix; }
			set { actionPrefix = value; }
		}

		private void FireColumnClickedEvent(int itemID)
		{
			EventHandler<EventArgs<int>> handler = ColumnClicked;

			if (handler != null)
			{
				handler(this, new EventArgs<int>(itemID));
			}
		}
	}
}
