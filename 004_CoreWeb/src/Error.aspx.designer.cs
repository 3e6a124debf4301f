namespace Core.Web
{
    public partial class Error
    {
        protected global::Core.Web.Controls.Layout.BreadCrumbs BreadCrumbs;
    }
}
