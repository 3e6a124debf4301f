/*
 * Shows a delivery charge and, before rendering, blanks each interval bound that equals the type's
 * MinIntervalStart or MaxIntervalEnd value.
 */
namespace Core.Web.Admin.Controls.Viewer {
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;

	using Core.DBO.Entity.Delivery;

	public partial class DeliveryChargeViewer : Core.Web.Objects.Controls.BeanViewerControl<DeliveryCharge> {
		protected override void OnPreRender(EventArgs e) {
			base.OnPreRender(e);

			// The start and end checks are independent, so both labels can end up empty.
			if (DeliveryCharge.MinIntervalStart.Equals(this.Entity.IntervalStartPrice)) {
				this.IntervalStartPriceLabel.Text = string.Empty;
			}

			if (DeliveryCharge.MaxIntervalEnd.Equals(this.Entity.IntervalEndPrice)) {
				this.IntervalEndPriceLabel.Text = string.Empty;
			}
		}
	}
}
