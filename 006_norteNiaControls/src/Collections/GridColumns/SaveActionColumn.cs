using System;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Commands;
using norteNia.Core.Config.Constants;
using norteNia.Core.Security;
using norteNia.Controls.Collections.Config;
using norteNia.Controls.Constants;

namespace norteNia.Controls.Collections.GridColumns
{
	/// <summary>
	/// Column which saves the row, if the row is in edit mode.
	/// </summary>
	public class SaveActionColumn:ActionColumn
	{
		/// <summary>
		/// Constructor-loads tooltip for active state from resources.
		/// </summary>
		public SaveActionColumn()
		{
			// View is the minimum level required to show the save icon, lower than the Execute
			// default.
			MinimalPermissionLevel = PermissionTypes.Read;
			ToolTip = Config<ControlConstants>.Current.ActionColumnSaveToolTip;
		}

		/// <summary>
		/// Calls Save method of the parent grid and if save is successful
		/// switches back the row to view mode.
		/// </summary>
		/// <param name="id"></param>
		public override void ColumnClickHandler(int id)
		{
			// Nothing is saved when validation fails, and the row stays in modify mode.
			if (RowCollection.Validate(id))
			{
				CommandResultInfo result = RowCollection.Save(id);
				// After a failed save the row stays in edit mode so the user can correct the
				// input.
				if (result.IsSuccess)
				{
					RowCollection.SetRowMode(id, GridRowMode.View);
				}
			}
		}

		/// <summary>
		/// Column should be visible and clickable forthe row in the edit mode.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public override bool IsActive(IBusinessObject item)
		{
			return GridRowMode.Modify.Equals(RowCollection.GetRowMode(item.PrimaryKeyValue));
		}

		/// <summary>
		/// See base.
		/// </summary>
		public override string ActionTemplate
		{
			get { return Config<GridConfig>.Current.SaveActionTemplate; }
		}

		/// <summary>
		/// See base.
		/// </summary>
		public override string ActionPattern
		{
			get { return Config<GridConfig>.Current.SaveActionPattern; }
		}
	}
}
