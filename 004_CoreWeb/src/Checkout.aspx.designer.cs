namespace Core.Web
{
    public partial class Checkout
    {
        protected global::Core.Web.Controls.Layout.BreadCrumbs BreadCrumbs;

        protected global::norteNia.BLL.Ajax.UpdatePanel DetailsUpdatePanel;

        protected global::Core.Web.Controls.Customers.CheckoutDetailsEditor CheckoutForm;

        protected global::Core.Web.Controls.Common.SpanButton SaveButton;

        protected global::Core.Web.Controls.Common.SpanButton ResetButton;
    }
}
