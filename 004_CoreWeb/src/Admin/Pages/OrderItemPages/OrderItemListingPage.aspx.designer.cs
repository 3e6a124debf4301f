namespace Core.Web.Admin.Pages.OrderItemPages
{
    public partial class OrderItemListingPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel OrderItemListingUpdatePanel;

        protected global::Core.Web.Admin.Controls.Listing.OrderItemListing OrderItemListing;

        protected global::Core.Web.Admin.Controls.VerticalToolbar VerticalToolbar;
    }
}
