namespace Core.Web
{
    public partial class Profile
    {
        protected global::Core.Web.Controls.Layout.BreadCrumbs BreadCrumbs;

        protected global::Core.Web.Controls.Common.PopupActionResult ActionResultView;

        protected global::Core.Web.Controls.Customers.CustomerDetailsForm DetailsForm;

        protected global::Core.Web.Controls.Customers.SubscriptionInformation SubscriptionInformation;

        protected global::Core.Web.Controls.Common.SpanButton SaveButton;

        protected global::Core.Web.Controls.Common.SpanButton CancelButton;
    }
}
