namespace Core.Web.Admin.Controls.Viewer {
	public partial class HelpArticleViewer {
		protected global::Core.Web.Admin.PageElements.ValidationSummary Errors;
		protected global::Core.Web.Admin.PageElements.ActionResultView CustomActionResult;
		protected global::norteNia.Controls.CollapsableBox Messages;
		protected global::Core.Web.Objects.Controls.FieldView TitleFieldView;
		protected global::Core.Web.Objects.Controls.Label TitleField;
		protected global::Core.Web.Objects.Controls.FieldView ShortDescriptionViewFieldView;
		protected global::Core.Web.Objects.Controls.Label ShortDescription;
		protected global::Core.Web.Objects.Controls.FieldView HelpArticleTypeFieldView;
		protected global::Core.Web.Objects.Controls.Label HelpArticleType;
		protected global::Core.Web.Objects.Controls.FieldView ContentFieldView;
		protected global::Core.Web.Objects.Controls.WysiwygLabel ContentText;
	}
}
