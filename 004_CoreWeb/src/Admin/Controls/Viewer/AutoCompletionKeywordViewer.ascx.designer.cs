namespace Core.Web.Admin.Controls.Viewer {
	public partial class AutoCompletionKeywordViewer {
		protected global::Core.Web.Admin.PageElements.ValidationSummary Errors;
		protected global::Core.Web.Admin.PageElements.ActionResultView CustomActionResult;
		protected global::norteNia.Controls.CollapsableBox Messages;
		protected global::Core.Web.Objects.Controls.FieldView TextFieldView;
		protected global::Core.Web.Objects.Controls.Label TextLabel;
		protected global::Core.Web.Objects.Controls.BooleanLabel EnabledLabel;
		protected global::Core.Web.Objects.Controls.StaticLabel AutoCompletedCategoriesLabel;
		protected global::Core.Web.Admin.Controls.Binding.AutoCompletionKeywords.AutoCompletedCategoriesViewer AutoCompletedCategories;
		protected global::Core.Web.Objects.Controls.StaticLabel AutoCompletedContentPagesLabel;
		protected global::Core.Web.Admin.Controls.Binding.AutoCompletionKeywords.AutoCompletedContentPagesViewer AutoCompletedContentPages;
		protected global::Core.Web.Objects.Controls.StaticLabel AutoCompletedProductsLabel;
		protected global::Core.Web.Admin.Controls.Binding.AutoCompletionKeywords.AutoCompletedProductsViewer AutoCompletedProducts;
	}
}
