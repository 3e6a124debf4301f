namespace Core.Web.Admin.Controls.Viewer {
	public partial class DeliveryChargeViewer {
		protected global::Core.Web.Admin.PageElements.ValidationSummary Errors;
		protected global::Core.Web.Admin.PageElements.ActionResultView CustomActionResult;
		protected global::norteNia.Controls.CollapsableBox Messages;
		protected global::Core.Web.Objects.Controls.FieldView DeliveryMethodFieldView;
		protected global::Core.Web.Objects.Controls.Label DeliveryMethodLabel;
		protected global::Core.Web.Objects.Controls.FieldView IntervalStartPriceFieldView;
		protected global::Core.Web.Objects.Controls.Label IntervalStartPriceLabel;
		protected global::Core.Web.Objects.Controls.FieldView IntervalEndPriceFieldView;
		protected global::Core.Web.Objects.Controls.Label IntervalEndPriceLabel;
		protected global::Core.Web.Objects.Controls.FieldView PriceFieldView;
		protected global::Core.Web.Objects.Controls.Label PriceLabel;
	}
}
