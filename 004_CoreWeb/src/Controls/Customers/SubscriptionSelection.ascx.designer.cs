namespace Core.Web.Controls.Customers
{
	public partial class SubscriptionSelection
	{
		protected global::Core.Web.Controls.Common.PopupValidationSummary PopupSummary;
		protected global::Core.Web.Controls.Common.PopupActionResult ActionResultView;
		protected global::Core.Web.Objects.Controls.FieldView SubscriptionFieldView;
		protected global::Core.Web.Objects.Controls.DropDownList SubscriptionField;
		protected global::norteNia.BLL.Ajax.UpdatePanel SubscriptionUpdatePanel;
		protected global::Core.Web.Objects.Controls.FieldView SubscriptionOfferFieldView;
		protected global::Core.Web.Objects.Controls.DropDownList SubscriptionOfferField;
		protected global::norteNia.BLL.Ajax.UpdatePanel SubscriptionOfferUpdatePanel;
		protected global::Core.Web.Controls.Common.SpanButton SaveButton;
		protected global::Core.Web.Controls.Common.SpanButton CancelButton;
	}
}
