namespace Core.Web
{
    public partial class Authorization
    {
        protected global::Core.Web.Controls.Layout.BreadCrumbs BreadCrumbs;

        protected global::Core.Web.Controls.Basket.GoogleCheckoutButton GCheckoutButton;

        protected global::norteNia.BLL.Ajax.UpdatePanel DetailsUpdatePanel;

        protected global::Core.Web.Controls.Customers.CustomerDetailsForm DetailsForm;

        protected global::Core.Web.Controls.Common.SpanButton SaveButton;

        protected global::Core.Web.Controls.Common.SpanButton ResetButton;
    }
}
