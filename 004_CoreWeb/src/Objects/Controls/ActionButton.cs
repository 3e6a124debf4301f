/*
 * Wraps an action so it can be shown as a button, adding an alignment, a client OnClick and a
 * server-side flag. Both permission properties are forwarded to the wrapped action.
 */
using norteNia.BLL.Actions;
using norteNia.Controls;
using norteNia.Core.Security;

namespace Core.Web.Objects.Controls
{
	public class ActionButton : IPermissionControl
	{
		#region Properties

		public IAction Action { get; set; }

		public HorizontalAlignment Alignment { get; set; }

		public string OnClick { get; set; }

		public bool IsServerSide
		{
			get
			{
				return this.isServerSide;
			}
			set
			{
				this.isServerSide = value;
			}
		}

		#region IPermissionControl Members

		/// <summary>
		/// Reads and writes go straight to Action, so Action must be non-null before either
		/// permission property is used.
		/// </summary>
		public PermissionTypes ControlPermission
		{
			get
			{
				return this.Action.ControlPermission;
			}
			set
			{
				this.Action.ControlPermission = value;
			}
		}

		public PermissionTypes MinimalPermissionLevel
		{
			get
			{
				return this.Action.MinimalPermissionLevel;
			}
			set
			{
				this.Action.MinimalPermissionLevel = value;
			}
		}

		#endregion

		#endregion

		#region Variables

		/// <summary>
		/// Buttons are server-side unless this is set otherwise.
		/// </summary>
		private bool isServerSide = true;

		#endregion

		#region Constructors

		public ActionButton(IAction action)
		{
			this.Action = action;
		}

		public ActionButton(IAction action, HorizontalAlignment alignment)
		{
			this.Action = action;
			this.Alignment = alignment;
		}

		#endregion
	}
}
