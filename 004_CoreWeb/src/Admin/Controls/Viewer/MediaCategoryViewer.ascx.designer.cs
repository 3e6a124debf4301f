namespace Core.Web.Admin.Controls.Viewer {
	public partial class MediaCategoryViewer {
		protected global::Core.Web.Admin.PageElements.ValidationSummary Errors;
		protected global::Core.Web.Admin.PageElements.ActionResultView CustomActionResult;
		protected global::norteNia.Controls.CollapsableBox Messages;
		protected global::Core.Web.Objects.Controls.FieldView TitleFieldView;
		protected global::Core.Web.Objects.Controls.Label TitleLabel;
		protected global::Core.Web.Objects.Controls.FieldView ParentFieldView;
		protected global::Core.Web.Objects.Controls.Label ParentLabel;
		protected global::Core.Web.Objects.Controls.FieldView CategoryTypeFieldView;
		protected global::Core.Web.Objects.Controls.Label CategoryTypeLabel;
	}
}
