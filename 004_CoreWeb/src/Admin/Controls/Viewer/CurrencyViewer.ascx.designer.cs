namespace Core.Web.Admin.Controls.Viewer {
	public partial class CurrencyViewer {
		protected global::Core.Web.Admin.PageElements.ValidationSummary Errors;
		protected global::Core.Web.Admin.PageElements.ActionResultView CustomActionResult;
		protected global::norteNia.Controls.CollapsableBox Messages;
		protected global::Core.Web.Objects.Controls.FieldView CodeFieldView;
		protected global::Core.Web.Objects.Controls.Label CodeLabel;
		protected global::Core.Web.Objects.Controls.FieldView NameFieldView;
		protected global::Core.Web.Objects.Controls.Label NameLabel;
		protected global::Core.Web.Objects.Controls.FieldView DescriptionFieldView;
		protected global::Core.Web.Objects.Controls.Label DescriptionLabel;
		protected global::Core.Web.Objects.Controls.FieldView CurrensySymbolFieldView;
		protected global::Core.Web.Objects.Controls.Label CurrensySymbolLabel;
		protected global::Core.Web.Objects.Controls.FieldView SymbolIsBeforeValueFieldView;
		protected global::Core.Web.Objects.Controls.Label SymbolIsBeforeValueLabel;
		protected global::Core.Web.Objects.Controls.FieldView InsertSpaceFieldView;
		protected global::Core.Web.Objects.Controls.Label InsertSpaceLabel;
	}
}
