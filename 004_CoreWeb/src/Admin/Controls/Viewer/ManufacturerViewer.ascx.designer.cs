namespace Core.Web.Admin.Controls.Viewer {
	public partial class ManufacturerViewer {
		protected global::Core.Web.Admin.PageElements.ValidationSummary Errors;
		protected global::Core.Web.Admin.PageElements.ActionResultView CustomActionResult;
		protected global::norteNia.Controls.CollapsableBox Messages;
		protected global::Core.Web.Objects.Controls.FieldView TitleFieldView;
		protected global::Core.Web.Objects.Controls.Label TitleLabel;
		protected global::Core.Web.Objects.Controls.FieldView ContactNameFieldView;
		protected global::Core.Web.Objects.Controls.Label ContactNameLabel;
		protected global::Core.Web.Objects.Controls.FieldView ContactPhoneFieldView;
		protected global::Core.Web.Objects.Controls.Label ContactPhoneLabel;
		protected global::Core.Web.Objects.Controls.FieldView EmailFieldView;
		protected global::Core.Web.Objects.Controls.Label EmailLabel;
		protected global::Core.Web.Objects.Controls.FieldView NotesFieldView;
		protected global::Core.Web.Objects.Controls.Label NotesLabel;
	}
}
