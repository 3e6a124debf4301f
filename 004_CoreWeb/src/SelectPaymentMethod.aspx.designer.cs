namespace Core.Web
{
    public partial class SelectPaymentMethod
    {
        protected global::Core.Web.Controls.Common.PopupActionResult ActionResultView;

        protected global::Core.Web.Controls.Layout.BreadCrumbs BreadCrumbs;

        protected global::System.Web.UI.WebControls.Repeater PaymentMethods;

        protected global::Core.Web.Controls.Common.SpanButton BackButton;

        protected global::Core.Web.Controls.Common.SpanButton ProceedToPayment;
    }
}
