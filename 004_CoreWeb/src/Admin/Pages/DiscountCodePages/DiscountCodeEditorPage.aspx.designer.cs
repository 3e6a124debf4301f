using Core.Web.Admin.Controls.Binding.Discounts;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Admin.PageElements;
using norteNia.BLL.Ajax;

namespace Core.Web.Admin.Pages.DiscountCodePages
{
    public partial class DiscountCodeEditorPage
    {
        protected UpdatePanel DiscountCodeEditorUpdatePanel;

        protected HelpButton HelpButton;

        protected DiscountCodeTabItem DetailsTab;

        protected DiscountCodeEditor DiscountCodeEditor;

        protected DiscountCodeTabItem CategoriesTab;

        protected DiscountCodeCategoriesEditor DiscountCodeCategories;

        protected DiscountCodeTabItem ProductsTab;

        protected DiscountCodeProductsEditor DiscountCodeProducts;

        protected DiscountCodeTabItem CustomersTab;

        protected DiscountCodeCustomersEditor DiscountCodeCustomers;
    }
}
