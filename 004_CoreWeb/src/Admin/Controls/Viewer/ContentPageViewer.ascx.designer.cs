namespace Core.Web.Admin.Controls.Viewer {
	public partial class ContentPageViewer {
		protected global::Core.Web.Admin.PageElements.ValidationSummary Errors;
		protected global::Core.Web.Admin.PageElements.ActionResultView CustomActionResult;
		protected global::norteNia.Controls.CollapsableBox Messages;
		protected global::Core.Web.Objects.Controls.FieldView ParentContentPageFieldView;
		protected global::Core.Web.Objects.Controls.Label ParentContentPage;
		protected global::Core.Web.Objects.Controls.FieldView TitleFieldView;
		protected global::Core.Web.Objects.Controls.Label TitleField;
		protected global::Core.Web.Objects.Controls.FieldView HeaderFieldView;
		protected global::Core.Web.Objects.Controls.Label Header;
		protected global::Core.Web.Objects.Controls.FieldView UrlFieldView;
		protected global::System.Web.UI.WebControls.HyperLink ContentPageUrl;
		protected global::Core.Web.Objects.Controls.Label Url;
		protected global::Core.Web.Objects.Controls.FieldView ContentFieldView;
		protected global::Core.Web.Objects.Controls.WysiwygLabel Content;
		protected global::Core.Web.Objects.Controls.FieldView MetaKeywordsFieldView;
		protected global::Core.Web.Objects.Controls.Label MetaKeywords;
		protected global::Core.Web.Objects.Controls.FieldView MetaDescriptionFieldView;
		protected global::Core.Web.Objects.Controls.Label MetaDescription;
		protected global::Core.Web.Objects.Controls.BooleanLabel SubscriptionOnly;
	}
}
