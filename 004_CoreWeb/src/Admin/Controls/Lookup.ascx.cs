/*
 * Wraps an input with a Find button that opens a popup, and writes the value picked in the popup
 * back into the input. The input is the first child of InputContainer, and OnInit puts that
 * container at the front of this control. Condition reaches the popup through its Parameters under
 * ConditionKey. The popup returns its choice under SelectedValueKey, and on close that value is
 * copied to the input and SelectedItemChanged is raised.
 */
using System;
using Core.Web.Admin.Controls.Popup;
using norteNia.Controls;
using norteNia.Controls.Constants;
using norteNia.Core.Config.Constants;
using norteNia.ExtendedControls.Inputs;
using norteNia.DAL.Queries.Expressions;

namespace Core.Web.Admin.Controls
{
	/// <summary>
	/// Summary description for Lookup.
	/// </summary>
	public class Lookup : BaseControl
	{
		#region Fields

		private System.Web.UI.WebControls.PlaceHolder inputContainer;
		private ICriterion condition;

		#endregion

		#region Controls

		protected PageElements.SpanButton Find;
		protected Core.Web.Admin.Controls.Popup.CustomPopup LookupPopup;

		#endregion

		#region Properties

		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), 
		System.ComponentModel.Browsable(true), 
		System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public System.Web.UI.WebControls.PlaceHolder InputContainer
		{
			get { return inputContainer; }
			set { inputContainer = value; }
		}

		/// <summary>
		/// Null when the container is empty or its first child does not implement IExtendedInput;
		/// only index 0 is checked.
		/// </summary>
		public IExtendedInput Input
		{
			get
			{
				IExtendedInput result = null;
				if (InputContainer.Controls.Count > 0)
				{
					result = InputContainer.Controls[0] as IExtendedInput;
				}
				return result;
			}
		}

		public string InnerControlVirtualPath
		{
			get { return LookupPopup.InnerControlVirtualPath; }
			set { LookupPopup.InnerControlVirtualPath = value; }
		}

		/// <summary>
		/// The value is always stored here, but it is copied into the popup's parameters only if
		/// LookupPopup is already set.
		/// </summary>
		public ICriterion Condition
		{
			get { return condition; }
			set
			{
				condition = value;
				if (LookupPopup != null)
				{
					LookupPopup.Parameters[ConditionKey] = value;
				}
			}
		}

		#endregion

		#region Infrastructure

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

			LookupPopup.Closed += LookupPopup_Closed;
			Find.Action = LookupPopup.ShowHideReference;
			// Puts the declared input container first in this control's child list.
			Controls.AddAt(0, InputContainer);
			// Choosing from the auto-complete list runs the box's Enter handler (selectItem), so the
			// box must not get the editor's Save-on-Enter handler, or a choice saves the item.
			AutoCompleteControl autoComplete = Input as AutoCompleteControl;
			if (autoComplete != null)
			{
				((norteNia.Controls.Inputs.TextBox)autoComplete.Input).IsSubmitOnEnterKey = false;
			}
			Find.Title = Find.ToolTip = Config<ControlConstants>.Current.LookupFindButtonTitle;
		}

		/// <summary>
		/// Does nothing unless the popup left a value under SelectedValueKey, so closing it without
		/// a choice leaves the input unchanged.
		/// </summary>
		private void LookupPopup_Closed(object sender, EventArgs e)
		{
			if (Input != null)
			{
				if (LookupPopup.Parameters.ContainsKey(SelectedValueKey))
				{
					Input.PropertyValue = LookupPopup.Parameters[SelectedValueKey];
					FireSelectedItemChanged();
					ClientScriptManager.Update();
				}
			}
		}

		public static readonly string SelectedValueKey = "SelectedValue";
		public static readonly string ConditionKey = "Condition";

		#endregion

		#region Events

		public event EventHandler SelectedItemChanged;

		public void FireSelectedItemChanged()
		{
			EventHandler handler = SelectedItemChanged;
			if (handler != null) handler(this, EventArgs.Empty);
		}
		#endregion
	}
}
