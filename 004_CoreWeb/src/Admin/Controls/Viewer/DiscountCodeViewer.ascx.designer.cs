namespace Core.Web.Admin.Controls.Viewer {
	public partial class DiscountCodeViewer {
		protected global::Core.Web.Admin.PageElements.ValidationSummary Errors;
		protected global::Core.Web.Admin.PageElements.ActionResultView CustomActionResult;
		protected global::norteNia.Controls.CollapsableBox Messages;
		protected global::Core.Web.Objects.Controls.FieldView CodeFieldView;
		protected global::Core.Web.Objects.Controls.Label CodeLabel;
		protected global::Core.Web.Objects.Controls.FieldView AmountFieldView;
		protected global::Core.Web.Objects.Controls.Label AmountLabel;
		protected global::Core.Web.Objects.Controls.BooleanLabel SingleLabel;
		protected global::Core.Web.Objects.Controls.FieldView DiscountTypeFieldView;
		protected global::Core.Web.Objects.Controls.Label DiscountTypeLabel;
		protected global::Core.Web.Objects.Controls.FieldView ExpiryDateFieldView;
		protected global::Core.Web.Objects.Controls.Label ExpiryDateLabel;
		protected global::Core.Web.Objects.Controls.StaticLabel DiscountCodeCategoriesLabel;
		protected global::Core.Web.Admin.Controls.Binding.Discounts.DiscountCodeCategoriesViewer DiscountCodeCategories;
		protected global::Core.Web.Objects.Controls.StaticLabel DiscountCodeProductsLabel;
		protected global::Core.Web.Admin.Controls.Binding.Discounts.DiscountCodeProductsViewer DiscountCodeProducts;
		protected global::Core.Web.Objects.Controls.StaticLabel DiscountCodeCustomersLabel;
		protected global::Core.Web.Admin.Controls.Binding.Discounts.DiscountCodeCustomersViewer DiscountCodeCustomers;
	}
}
