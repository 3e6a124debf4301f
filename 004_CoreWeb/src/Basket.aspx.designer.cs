namespace Core.Web
{
    public partial class Basket
    {
        protected global::Core.Web.Controls.Layout.BreadCrumbs BreadCrumbs;

        protected global::norteNia.BLL.Ajax.UpdatePanel OrderItemsUP;

        protected global::Core.Web.Controls.Basket.OrderItems OrderItems;
    }
}
