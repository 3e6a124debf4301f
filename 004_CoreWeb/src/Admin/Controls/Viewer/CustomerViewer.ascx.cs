/*
 * Shows a customer and exposes site-option checks as properties. At init it builds the customer
 * attribute controls only when customer attributes are enabled site-wide.
 */
namespace Core.Web.Admin.Controls.Viewer {
	using System;

	using Core.DBO.Entity.Customers;
	using Core.DBO.Static;
	using Core.Web.Admin.Controls.Binding.AttributeValues;
	using Core.Web.Objects.Utility;

	public partial class CustomerViewer : Core.Web.Objects.Controls.BeanViewerControl<Customer> {
		protected bool ShowBalance {
			get {
				// True only for a saved customer with an account, and the site option must also
				// allow account payment.
				bool isAvailable = this.Entity != null && !this.Entity.IsNew && this.Entity.HasAccount;
				bool allowedInSetting = SiteOptionsCollection.Instance.CheckOption(SiteOptions.AccountPaymentEnabled);

				return isAvailable && allowedInSetting;
			}
		}

		protected static bool IsUseEmailAsLoginEnabled {
			get {
				return SiteOptionsCollection.Instance.CheckOption(SiteOptions.UseEmailAsLogin);
			}
		}

		protected override void OnInit(EventArgs e) {
			base.OnInit(e);

			if (!SiteOptionsCollection.Instance.IsCustomerAttributesEnabled) {
				this.AttributesBox.Visible = false;
				return;
			}

			this.AttributesBox.Visible = true;
			// The entity is assigned before building, so the controls are built for this
			// customer's profile.
			this.AttributeValues.Entity = this.Entity.CustomerProfile;
			this.AttributeValues.BuildAttributesControls();
		}
	}
}
