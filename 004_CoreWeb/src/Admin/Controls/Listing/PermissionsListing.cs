using System;
using norteNia.Controls.Collections.GridColumns;
using norteNia.Core.EventArguments;
using Core.DBO.Entity.Security;
using Core.Web.Constants.UI;

namespace Core.Web.Admin.Controls.Listing
{
	/// <summary>
	/// Summary description for PermissionsListing.
	/// </summary>
	public class PermissionsListing : Objects.Controls.CoreListingControl<Module>
	{
		public event EventHandler<EventArgs<int>> RolePermissionsEditing;
		public event EventHandler<EventArgs<int>> AccountPermissionsEditing;

		#region Filter Controls
		protected Objects.Controls.FilterTextBox SearchBox;
		#endregion

		/// <summary>
		/// handles the OnInit event
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			// Action columns are looked up by position: column 0 opens role permissions and column
			// 1 opens account permissions. If the markup reorders them, the handlers swap or are
			// silently skipped when the cast fails.
			var editRolesColumn = Grid.ActionColumns[0] as ClickActionColumn;
			var editAccountsColumn = Grid.ActionColumns[1] as ClickActionColumn;

			if (editRolesColumn != null)
			{
				editRolesColumn.ColumnClicked += EditRolesColumnClickedHandler;
				editRolesColumn.ToolTip = norteNia.Core.Config.Constants.Config<ActionsUI>.Current.EditRolePermissionsToolTip;
			}
			if (editAccountsColumn != null)
			{
				editAccountsColumn.ColumnClicked += EditAccountsColumnClickedHandler;
				editAccountsColumn.ToolTip = norteNia.Core.Config.Constants.Config<ActionsUI>.Current.EditAccountPermissionsToolTip;
			}

			// Every yes/no column in the grid shows the configured Enabled/Disabled text instead
			// of true/false.
			foreach (var gridColumn in Grid.Columns)
			{
				var column = gridColumn as BinaryGridColumn;
				if (column != null)
				{

					column.TrueValue = norteNia.Core.Config.Constants.Config<UI>.Current.Enabled;
					column.FalseValue = norteNia.Core.Config.Constants.Config<UI>.Current.Disabled;
				}
			}
		}

		/// <summary>
		/// handles the EditRolesClicked event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EditRolesColumnClickedHandler(object sender, EventArgs<int> e)
		{
			FireRolePermissionsEditingEvent(e.Item);
		}

		/// <summary>
		/// handles the EditAccountsClicked event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EditAccountsColumnClickedHandler(object sender, EventArgs<int> e)
		{
			FireAccountPermissionsEditingEvent(e.Item);
		}

		/// <summary>
		/// Fires the RolePermissionsEditing event
		/// </summary>
		/// <param name="itemID"></param>
		private void FireRolePermissionsEditingEvent(int itemID)
		{
			// The handler is copied to a local first so that a subscriber detaching between the
			// null check and the call cannot cause a null reference.
			EventHandler<EventArgs<int>> handler = RolePermissionsEditing;
			if (handler != null) handler(this, new EventArgs<int>(itemID));
		}

		/// <summary>
		/// Fires the AccountPermissionsEditing event
		/// </summary>
		/// <param name="itemID"></param>
		private void FireAccountPermissionsEditingEvent(int itemID)
		{
			EventHandler<EventArgs<int>> handler = AccountPermissionsEditing;
			if (handler != null) handler(this, new EventArgs<int>(itemID));
		}

		/// <summary>
		/// Sets the data retrieving conditions
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void DataRetrievingHandler(object sender, EventArgs e)
		{
			// Modules whose IsPermissionsEditable is false are hidden from this listing. The
			// condition is reset on every data retrieval, so it replaces any default set earlier.
			Grid.DefaultCondition = norteNia.DAL.Queries.Expressions.Expression.NotEqual("IsPermissionsEditable", false);
		}
	}
}
