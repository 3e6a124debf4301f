namespace Core.Web
{
    public partial class CategoryPage
    {
        protected global::Core.Web.Controls.Layout.BreadCrumbs BreadCrumbs;

        protected global::Core.Web.Controls.Categories.SubCategories SubCategories;

        protected global::Core.Web.Controls.Products.CategoryProducts Products;
    }
}
