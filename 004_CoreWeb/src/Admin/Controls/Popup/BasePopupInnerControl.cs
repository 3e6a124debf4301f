using System;
using Core.Web.Admin.Controls.Popup;
using norteNia.Controls;
using norteNia.Core;
using norteNia.Core.Utilities;

namespace Core.Web.Admin.Controls.Popup
{
	/// <summary>
	/// Represents the base control in the inner popup area.
	/// </summary>
	public class BasePopupInnerControl : BaseControl, IActionResultSource, IPopupInnerControl
	{
		#region Protected members

		/// <summary>
		/// Gets or sets the action result descriptor.
		/// </summary>
		/// <value>The action result.</value>
		/// <see cref="norteNia.Core.ActionResultDescriptor"/>
		ActionResultDescriptor IActionResultSource.ActionResult
		{
			// The explicit interface member and the public ActionResult share one field, so a
			// result set through either one is seen by both.
			get { return actionResult; }
			set { actionResult = value; }
		}

		/// <summary>
		/// Gets or sets the action result descriptor.
		/// </summary>
		/// <value>The action result.</value>
		public ActionResultDescriptor ActionResult
		{
			get { return actionResult; }
			set { actionResult = value; }
		}

		/// <summary>
		/// Gets the parent container type.
		/// </summary>
		public virtual IPopupContainer ParentWindow
		{
			get;
			set;
		}

		#endregion

		#region Event Handling

		/// <summary>
		/// Raises the <see cref="E:System.Web.UI.Control.Init"/> event.
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"/> object that contains the event data.</param>
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			// Only derived controls that declare a PopupActionResultView get one; without it the
			// result is stored but no view is wired to it.
			if(PopupActionResultView != null)
			{
				// The view reads its action result from this control through IActionResultSource.
				PopupActionResultView.ActionResultSource = this;
			}
		}

		#endregion

		#region Fields

		protected norteNia.Controls.Messages.IActionResultView PopupActionResultView;
		private ActionResultDescriptor actionResult;

		#endregion
	}
}
