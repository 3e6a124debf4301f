namespace Core.Web.Admin.Pages.AttributeValuePages
{
    public partial class AttributeValueListingPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel AttributeValueListingUpdatePanel;
        protected global::Core.Web.Admin.Controls.Listing.AttributeValueListing AttributeValueListing;
        protected global::Core.Web.Admin.Controls.VerticalToolbar VerticalToolbar;
    } // AttributeValueListingPage
} // Core.Web.Admin.Pages.AttributeValuePages
