namespace Core.Web
{
    public partial class GiftVoucherPage
    {
        protected global::Core.Web.Controls.Layout.BreadCrumbs BreadCrumbs;

        protected global::Core.Web.Controls.Vouchers.VoucherDetails Details;
    }
}
