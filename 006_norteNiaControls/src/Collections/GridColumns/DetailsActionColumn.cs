using System;
using norteNia.DAL.BusinessObjects;
using norteNia.Controls.Collections;
using norteNia.Core.Config.Constants;
using norteNia.Core.Security;
using norteNia.Controls.Collections.Config;
using norteNia.Controls.Constants;

namespace norteNia.Controls.Collections.GridColumns
{
	/// <summary>
	/// Represents a column which when clicked triggers ItemDetailsClicked event
	/// of the parent DetailsGridView.
	/// </summary>
	public class DetailsActionColumn:ActionColumn
	{
		/// <summary>
		/// Thrown when the owning row collection cannot raise details events; for example, a plain
		/// GridView is not a host.
		/// </summary>
		private const string gridIsOfInappropriateTypeExceptionText =
			"Grid is of inappropriate type and doesn't implement IDetailsColumnHost.\r\n            Please use the grid of a proper type";

		/// <summary>
		/// Constructor-loads tool tip for active state from resources.
		/// </summary>
		public DetailsActionColumn()
		{
			ToolTip = Config<ControlConstants>.Current.ActionColumnDetailsToolTip;
		}

		/// <summary>
		/// See base.
		/// </summary>
		/// <param name="id"></param>
		public override void  ColumnClickHandler(int id)
		{
 			// Validation runs first, so a row that fails validation never needs a host and never
 			// throws.
 			if(RowCollection.Validate(id))
			{
				IDetailsColumnHost host = RowCollection as IDetailsColumnHost;

				// The host check happens only on click, so using this column in an unsuitable grid
				// fails at click time rather than when the grid is built.
				if (host == null)
				{
					throw new InvalidOperationException(gridIsOfInappropriateTypeExceptionText);
				}

				host.FireItemDetailsClickedEvent(id);
			}
		}

		/// <summary>
		/// Indicates that the column should be active only of row is in view state.
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public override bool IsActive(IBusinessObject item)
		{
			return GridRowMode.View.Equals(RowCollection.GetRowMode(item.PrimaryKeyValue));
		}

		/// <summary>
		/// See base.
		/// </summary>
		public override string ActionTemplate
		{
			get { return Config<GridConfig>.Current.DetailsActionTemplate; }
		}

		/// <summary>
		/// See base.
		/// </summary>
		public override string ActionPattern
		{
			get { return Config<GridConfig>.Current.DetailsActionPattern; }
		}
	}
}
