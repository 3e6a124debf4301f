namespace Core.Web.Admin.Controls.Viewer {
	public partial class AdvertisementSourceViewer {
		protected global::Core.Web.Admin.PageElements.ValidationSummary Errors;
		protected global::Core.Web.Admin.PageElements.ActionResultView CustomActionResult;
		protected global::norteNia.Controls.CollapsableBox Messages;
		protected global::Core.Web.Objects.Controls.FieldView TitleFieldView;
		protected global::Core.Web.Objects.Controls.Label TitleLabel;
		protected global::Core.Web.Objects.Controls.FieldView CustomersCountFieldView;
		protected global::Core.Web.Objects.Controls.Label CustomersCountLabel;
	}
}
