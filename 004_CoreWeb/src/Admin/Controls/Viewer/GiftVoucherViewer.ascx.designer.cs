namespace Core.Web.Admin.Controls.Viewer {
	public partial class GiftVoucherViewer {
		protected global::Core.Web.Admin.PageElements.ValidationSummary Errors;
		protected global::Core.Web.Admin.PageElements.ActionResultView CustomActionResult;
		protected global::norteNia.Controls.CollapsableBox Messages;
		protected global::Core.Web.Objects.Controls.FieldView TitleFieldView;
		protected global::Core.Web.Objects.Controls.Label TitleLabel;
		protected global::Core.Web.Objects.Controls.FieldView ReferenceFieldView;
		protected global::Core.Web.Objects.Controls.Label ReferenceLabel;
		protected global::Core.Web.Objects.Controls.FieldView PriceFieldView;
		protected global::Core.Web.Objects.Controls.Label PriceLabel;
		protected global::Core.Web.Objects.Controls.BooleanLabel IncludeVATLabel;
		protected global::Core.Web.Objects.Controls.FieldView SummaryFieldView;
		protected global::Core.Web.Objects.Controls.Label SummaryLabel;
		protected global::Core.Web.Objects.Controls.FieldView DescriptionFieldView;
		protected global::Core.Web.Objects.Controls.WysiwygLabel DescriptionLabel;
		protected global::Core.Web.Objects.Controls.FieldView AverageRatingFieldView;
		protected global::Core.Web.Objects.Controls.Label AverageRatingLabel;
		protected global::Core.Web.Objects.Controls.StaticLabel ProductCategoriesLabel;
		protected global::Core.Web.Admin.Controls.Binding.Products.ProductCategoriesViewer ProductCategories;
		protected global::Core.Web.Objects.Controls.BooleanLabel EnabledField;
		protected global::Core.Web.Objects.Controls.BooleanLabel FeaturedLabel;
		protected global::Core.Web.Objects.Controls.BooleanLabel BooleanLabel1;
		protected global::norteNia.Controls.CollapsableBox MetaDataCollapsableBox;
		protected global::Core.Web.Objects.Controls.FieldView MetaTitleFieldView;
		protected global::Core.Web.Objects.Controls.Label MetaTitleLabel;
		protected global::Core.Web.Objects.Controls.FieldView MetaKeywordsFieldView;
		protected global::Core.Web.Objects.Controls.Label MetaKeywordsLabel;
		protected global::Core.Web.Objects.Controls.FieldView MetaDescriptionFieldView;
		protected global::Core.Web.Objects.Controls.Label MetaDescriptionLabel;
		protected global::Core.Web.Objects.Controls.FieldView BoughtCountFieldView;
		protected global::Core.Web.Objects.Controls.Label BoughtCountLabel;
	}
}
