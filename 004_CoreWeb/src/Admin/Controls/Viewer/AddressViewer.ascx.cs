/*
 * Shows an address and, before rendering, sets IsMainLabel to whether it is the current customer's
 * main address.
 */
namespace Core.Web.Admin.Controls.Viewer {
	using System;

	using Core.Web.Objects.Controls;
	using Core.DBO.Entity.Customers;
	using Core.DBO.Entity.Regions;
	using Core.DBO.Service.Regions;

	public partial class AddressViewer : BeanViewerControl<Address> {
		protected override void OnPreRender(EventArgs e) {
			base.OnPreRender(e);

			this.SetIsMain();
		}

		private void SetIsMain() {
			Customer customer = Global.EntityStorage.GetBean<Customer>().CurrentItem;

			// Without a current customer or an address, the label reads False and the service is
			// not called.
			if (customer == null || this.Entity == null) {
				this.IsMainLabel.Text = false.ToString();
				return;
			}

			this.IsMainLabel.Text = AddressService.Instance.AddressIsMain(customer, this.Entity).ToString();
		}
	}
}
