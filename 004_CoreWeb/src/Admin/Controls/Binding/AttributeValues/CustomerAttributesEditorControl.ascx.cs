using System;
using Core.DBO.Entity.Customers;
using Core.DBO.Static;
using Core.Web.Admin.PageElements;
using Core.Web.Objects.Actions;
using Core.Web.Objects.Controls;

using norteNia.BLL.Actions;

namespace Core.Web.Admin.Controls.Binding.AttributeValues
	{
	/// <summary>
	/// This is the editor control for customer attributes.
	/// </summary>
	public class CustomerAttributesEditorControl : System.Web.UI.UserControl
		{
		/// <summary>
		/// Backing store for the validation summary control.
		/// </summary>
		protected ValidationSummary Errors;

		/// <summary>
		/// Backing store for the action result view control.
		/// </summary>
		protected ActionResultView CustomActionResult;

		/// <summary>
		/// Backing store for the collapsable box.
		/// </summary>
		protected norteNia.Controls.CollapsableBox CollapsableBox;

		/// <summary>
		/// Backing store for the customer attributes editor.
		/// </summary>
		protected CustomerAttributesEditor AttributeValues;

		/// <summary>
		/// Backing store for the buttons panel.
		/// </summary>
		protected HorizontalButtonsPanel Buttons;

		/// <summary>
		/// Overrides the base method.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnInit (EventArgs e)
			{
			base.OnInit (e);

      // When the multi-value option is off, the control stays empty: no buttons, no attribute
      // controls and no result view wiring.
      if (SiteOptionsCollection.Instance.CheckOption(SiteOptions.CustomerAttributesEnabled) == false)
        {
        return;
        }

			// Buttons are added before the profile is bound, so the Save action already holds the
			// editor and saves whatever entity it holds at click time.
			this.AddActionButtons ();

			Customer customer = Global.EntityStorage.GetBean<Customer> ().CurrentItem;
			// With no current customer or no profile, no attribute controls are built, and Save
			// acts on an editor with no entity.
			if (customer != null && customer.CustomerProfile != null)
				{
				this.AttributeValues.Entity = customer.CustomerProfile;
				// Building the controls in OnInit lets them exist before view state and post data
				// are loaded.
				this.AttributeValues.BuildAttributesControls ();
				}

			if (this.CustomActionResult != null)
				{
				// Save results are reported by the inner editor, not by this wrapper control.
				this.CustomActionResult.ActionResultSource = this.AttributeValues;
				}
			}

		/// <summary>
		/// Adds the action buttons button for the editor control.
		/// </summary>
		private void AddActionButtons ()
			{
			if (this.Buttons != null)
				{
				// Only a Save button is added; this control has no Cancel, unlike the
				// CoreEditorControl default.
				var saveButton = new ActionButton (new SaveAction<CustomerProfile> (this.AttributeValues));

				this.Buttons.AddButton (saveButton);
				}
			}
		}
	}
