namespace Core.Web
{
    public partial class Default
    {
        protected global::Core.Web.Controls.Common.PopupActionResult ActionResultView;

        protected global::Core.Web.Controls.Products.SpecialOfferProducts SpecialOfferProducts;

        protected global::Core.Web.Controls.Products.FeaturedProducts FeaturedProducts;
    }
}
