using System;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Config.Constants;
using norteNia.Core.Security;
using norteNia.Controls.Collections.Config;
using norteNia.Controls.Constants;

namespace norteNia.Controls.Collections.GridColumns
{
	/// <summary>
	/// Action column which switches rows into editable mode when clicked.
	/// </summary>
	public class StartEditActionColumn:ActionColumn
	{
		/// <summary>
		/// Constructor-loads active tool tip from the resources.
		/// </summary>
		public StartEditActionColumn()
		{
			// View is the minimum level required to start editing.
			MinimalPermissionLevel = PermissionTypes.Read;
			ToolTip = Config<ControlConstants>.Current.ActionColumnEditToolTip;
		}

		/// <summary>
		/// Switches the row into edit mode.
		/// </summary>
		/// <param name="id"></param>
		public override void  ColumnClickHandler(int id)
		{
 			// Switches without validation; only the row's mode changes.
 			RowCollection.SetRowMode(id, GridRowMode.Modify);
		}

		/// <summary>
		/// See base.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public override bool IsActive(IBusinessObject item)
		{
			// Active only in view mode, so rows already being edited get no edit icon.
			return GridRowMode.View.Equals(RowCollection.GetRowMode(item.PrimaryKeyValue));
		}

		/// <summary>
		/// See base.
		/// </summary>
		public override string ActionTemplate
		{
			get { return Config<GridConfig>.Current.StartEditActionTemplate; }
		}

		/// <summary>
		/// See base.
		/// </summary>
		public override string ActionPattern
		{
			get { return Config<GridConfig>.Current.StartEditActionPattern; }
		}
	}
}
