using Core.Web.Admin.Controls.Binding.Products;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Admin.PageElements;
using norteNia.BLL.Ajax;

namespace Core.Web.Admin.Pages.GiftVoucherPages
{
    public partial class GiftVoucherEditorPage
    {
        protected UpdatePanel GiftVoucherEditorUpdatePanel;

        protected HelpButton HelpButton;

        protected GiftVoucherTabItem DetailsTab;

        protected GiftVoucherEditor GiftVoucherEditor;

        protected GiftVoucherTabItem RelatedCategoriesTab;

        protected ProductCategoriesEditor RelatedCategories;
    }
}
