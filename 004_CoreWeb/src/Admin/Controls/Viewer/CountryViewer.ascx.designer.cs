namespace Core.Web.Admin.Controls.Viewer {
	public partial class CountryViewer {
		protected global::Core.Web.Admin.PageElements.ValidationSummary Errors;
		protected global::Core.Web.Admin.PageElements.ActionResultView CustomActionResult;
		protected global::norteNia.Controls.CollapsableBox Messages;
		protected global::Core.Web.Objects.Controls.FieldView NameFieldView;
		protected global::Core.Web.Objects.Controls.Label NameLabel;
		protected global::Core.Web.Objects.Controls.FieldView CodeFieldView;
		protected global::Core.Web.Objects.Controls.Label CodeLabel;
		protected global::Core.Web.Objects.Controls.FieldView OrderNumberFieldView;
		protected global::Core.Web.Objects.Controls.Label OrderNumberLabel;
	}
}
