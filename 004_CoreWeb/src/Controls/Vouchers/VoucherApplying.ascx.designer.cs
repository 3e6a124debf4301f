namespace Core.Web.Controls.Vouchers
{
    public partial class VoucherApplying
    {
        protected global::Core.Web.Controls.Common.PopupValidationSummary PopupSummary;

        protected global::Core.Web.Controls.Common.PopupActionResult ActionResultView;

        protected global::Core.Web.Objects.Controls.FieldView VoucherCodeFieldView;

        protected global::Core.Web.Objects.Controls.TextBox VoucherCodeField;

        protected global::Core.Web.Controls.Common.SpanButton ApplyButton;

        protected global::System.Web.UI.WebControls.Repeater AppliedVouchers;
    }
}
