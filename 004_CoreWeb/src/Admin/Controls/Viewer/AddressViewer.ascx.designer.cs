namespace Core.Web.Admin.Controls.Viewer {
	public partial class AddressViewer {
		protected global::Core.Web.Admin.PageElements.ValidationSummary Errors;
		protected global::Core.Web.Admin.PageElements.ActionResultView CustomActionResult;
		protected global::norteNia.Controls.CollapsableBox Messages;
		protected global::Core.Web.Objects.Controls.FieldView AddressLine1FieldView;
		protected global::Core.Web.Objects.Controls.Label AddressLine1Label;
		protected global::Core.Web.Objects.Controls.FieldView AddressLine2FieldView;
		protected global::Core.Web.Objects.Controls.Label AddressLine2Label;
		protected global::Core.Web.Objects.Controls.FieldView PostcodeFieldView;
		protected global::Core.Web.Objects.Controls.Label PostcodeLabel;
		protected global::Core.Web.Objects.Controls.FieldView TownNameFieldView;
		protected global::Core.Web.Objects.Controls.Label TownNameLabel;
		protected global::Core.Web.Objects.Controls.FieldView CountyNameFieldView;
		protected global::Core.Web.Objects.Controls.Label CountyNameLabel;
		protected global::Core.Web.Objects.Controls.FieldView CountryNameFieldView;
		protected global::Core.Web.Objects.Controls.Label CountryNameLabel;
		protected global::System.Web.UI.WebControls.Label IsMainFieldView;
		protected global::System.Web.UI.WebControls.Label IsMainLabel;
	}
}
