using System;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using norteNia.Core.Security;
using norteNia.Controls.Collections.Config;
using norteNia.Controls.Constants;

namespace norteNia.Controls.Collections.GridColumns
{
	/// <summary>
	/// Represents the clickable icon which sets the row with which this
	/// control is associated to a view mode. This column renders by default only on rows
	/// which are in a edit mode.
	/// </summary>
	public class CancelActionColumn:ActionColumn
	{
		/// <summary>
		/// Constructor-initializes the tool tip.
		/// </summary>
		public CancelActionColumn()
		{
			// View is enough to cancel editing, lower than the Execute default.
			MinimalPermissionLevel = PermissionTypes.Read;
			ToolTip = Config<ControlConstants>.Current.ActionColumnCancelToolTip;
		}

		/// <summary>
		/// Sets the row to view mode
		/// </summary>
		/// <param name="id"></param>
		public override void  ColumnClickHandler(int id)
		{
 			// Returns the row to view mode without saving or validating.
 			RowCollection.SetRowMode(id, GridRowMode.View);
		}

		/// <summary>
		/// Activates the column in case if the row is in an edit mode.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public override bool IsActive(IBusinessObject item)
		{
			// Shown as active only while the row is being edited.
			return GridRowMode.Modify.Equals(RowCollection.GetRowMode(item.PrimaryKeyValue));
		}

		/// <summary>
		/// See base.
		/// </summary>
		public override string ActionTemplate
		{
			get { return Config<GridConfig>.Current.CancelActionTemplate; }
		}

		/// <summary>
		/// See base.
		/// </summary>
		public override string ActionPattern
		{
			get { return Config<GridConfig>.Current.CancelActionPattern; }
		}
	}
}
