namespace Core.Web.Admin.Controls.Viewer {
	public partial class CategoryViewer {
		protected global::Core.Web.Admin.PageElements.ValidationSummary Errors;
		protected global::Core.Web.Admin.PageElements.ActionResultView CustomActionResult;
		protected global::norteNia.Controls.CollapsableBox Messages;
		protected global::Core.Web.Objects.Controls.FieldView NameFieldView;
		protected global::Core.Web.Objects.Controls.Label NameLabel;
		protected global::Core.Web.Objects.Controls.FieldView ParentCategoryFieldView;
		protected global::Core.Web.Objects.Controls.Label ParentCategoryLabel;
		protected global::Core.Web.Objects.Controls.FieldView MetaTitleFieldView;
		protected global::Core.Web.Objects.Controls.Label MetaTitleLabel;
		protected global::Core.Web.Objects.Controls.FieldView MetaKeywordsFieldView;
		protected global::Core.Web.Objects.Controls.Label MetaKeywordsLabel;
		protected global::Core.Web.Objects.Controls.FieldView MetaDescriptionFieldView;
		protected global::Core.Web.Objects.Controls.Label MetaDescriptionLabel;
		protected global::Core.Web.Objects.Controls.StaticLabel CreationDateLabel;
		protected global::Core.Web.Objects.Controls.StaticLabel LastModifyDateLabel;
		protected global::Core.Web.Objects.Controls.BooleanLabel SubscriptionOnlyLabel;
		protected global::Core.Web.Objects.Controls.BooleanLabel EnabledLabel;
		protected global::norteNia.Controls.CollapsableBox ImageBox;
		protected global::System.Web.UI.WebControls.Label ImageFieldView;
		protected global::Core.Web.Admin.Controls.ProductImages CategoryImages;
	}
}
