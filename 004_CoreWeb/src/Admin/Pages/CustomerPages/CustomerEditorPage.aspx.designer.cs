using Core.Web.Admin.Controls.Binding.AttributeValues;
using Core.Web.Admin.Controls.Binding.Customers;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Admin.PageElements;
using norteNia.BLL.Ajax;

namespace Core.Web.Admin.Pages.CustomerPages
{
    public partial class CustomerEditorPage
    {
        protected UpdatePanel CustomerEditorUpdatePanel;

        protected HelpButton HelpButton;

        protected CustomerTabItem DetailsTab;

        protected CustomerEditor CustomerEditor;

        protected CustomerTabItem DiscountCodeTab;

        protected CustomerDiscountCodesEditor CustomerDiscountCodes;

        protected CustomerTabItem AttributesTab;

        protected CustomerAttributesEditorControl AttributesEditor;
    }
}
