namespace Core.Web.Admin.Controls.Viewer {
	public partial class CountyViewer {
		protected global::Core.Web.Admin.PageElements.ValidationSummary Errors;
		protected global::Core.Web.Admin.PageElements.ActionResultView CustomActionResult;
		protected global::norteNia.Controls.CollapsableBox Messages;
		protected global::Core.Web.Objects.Controls.FieldView NameFieldView;
		protected global::Core.Web.Objects.Controls.Label NameLabel;
		protected global::Core.Web.Objects.Controls.FieldView CountryFieldView;
		protected global::Core.Web.Objects.Controls.Label CountryLabel;
	}
}
