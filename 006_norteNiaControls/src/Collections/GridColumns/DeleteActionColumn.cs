using System;
using norteNia.DAL.BusinessObjects;
using norteNia.Core.Commands;
using norteNia.Core.Config.Constants;
using norteNia.Core.Security;
using norteNia.Controls.Collections.Config;
using norteNia.Controls.Constants;
using norteNia.Core.Utilities;

namespace norteNia.Controls.Collections.GridColumns
{
	/// <summary>
	/// Performs delete command on the server when clicked.
	/// </summary>
	public class DeleteActionColumn:ActionColumn
	{
		/// <summary>
		/// Constructor-initializes tool tip.
		/// </summary>
		public DeleteActionColumn()
		{
			// Write is the minimum level required to show the delete icon.
			MinimalPermissionLevel = PermissionTypes.Write;
			ToolTip = Config<ControlConstants>.Current.ActionColumnDeleteToolTip;
		}

		/// <summary>
		/// Indicates that this column always requires confirmation.
		/// </summary>
		public override bool NeedConfirmation
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// See base.
		/// </summary>
		public override string ActionTemplate
		{
			get { return Config<GridConfig>.Current.DeleteActionTemplate; }
		}

		/// <summary>
		/// See base.
		/// </summary>
		public override string ActionPattern
		{
			get { return Config<GridConfig>.Current.DeleteActionPattern; }
		}

		/// <summary>
		/// If method was called confirmation was given by a user and the action
		/// performed on the server is necessary. Call's parent IRowCollection Delete
		/// method.
		/// </summary>
		/// <param name="id">Identifier of the item to be deleted.</param>
		public override void ColumnClickHandler(int id)
		{
			// No validation here; the client confirmation is the only guard before deletion.
			RowCollection.Delete(id);
		}

		/// <summary>
		/// Generate a confirmation text with use of the provided delete confirmation message template.
		/// </summary>
		/// <param name="item"></param>
		/// <returns>Formated text of confirmation.</returns>
		public override string GetConfirmationText(IBusinessObject item)
		{
			string result;
			// If the item, its factory or its mapping is missing, the base null is returned and no
			// text is produced.
			if (item != null && item.Factory != null && item.PropertyMapping != null)
			{
				// The item text is escaped for JavaScript because the message is placed into
				// client-side script.
				result = string.Format(Config<GridConfig>.Current.DeleteItemConfirmationMessageTemplate,
					item.Factory.PropertyMapping.EntityTitle.ToLower(),
					TextUtility.JSEscape(TextUtility.FormatText(item.ToString())));
			}
			else
			{
				result = base.GetConfirmationText(item);
			}

			return result;
		}

		/// <summary>
		/// The column is active (rendered and clickable) when the row is in view mode
		/// and the item can be deleted (see IRowCollection.IsDeleteable).
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public override bool IsActive(IBusinessObject item)
		{
			// Active only for rows in view mode that the row collection also reports as
			// deleteable.
			return (GridRowMode.View.Equals(RowCollection.GetRowMode(item.PrimaryKeyValue)) &&
				RowCollection.IsDeleteable(item));
		}
	}
}
