namespace Core.Web.Admin.Controls.Viewer {
	public partial class AttributeViewer {
		protected global::Core.Web.Admin.PageElements.ValidationSummary Errors;
		protected global::Core.Web.Admin.PageElements.ActionResultView CustomActionResult;
		protected global::norteNia.Controls.CollapsableBox Messages;
		protected global::Core.Web.Objects.Controls.FieldView NameFieldView;
		protected global::Core.Web.Objects.Controls.Label NameLabel;
		protected global::Core.Web.Objects.Controls.FieldView DescriptionFieldView;
		protected global::Core.Web.Objects.Controls.Label DescriptionLabel;
		protected global::Core.Web.Objects.Controls.BooleanLabel IsCustomerAttributeLabel;
		protected global::Core.Web.Objects.Controls.StaticLabel AttributeValuesFieldsView;
		protected global::Core.Web.Admin.Controls.CollectionLabels.AttributeValuesLabel AttributeValues;
	}
}
