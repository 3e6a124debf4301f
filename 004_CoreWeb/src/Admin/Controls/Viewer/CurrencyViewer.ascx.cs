/*
 * Shows a currency and reports Yes for inserting a space only when its spaces number is above
 * zero, so 0 gives No.
 */
namespace Core.Web.Admin.Controls.Viewer {
	using System;

	using Core.DBO.Entity.Currencies;

	public partial class CurrencyViewer : Core.Web.Objects.Controls.BeanViewerControl<Currency> {
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			this.InsertSpaceLabel.Text = this.Entity.SpacesNumber > 0 ? "Yes" : "No";
		}
	}
}
