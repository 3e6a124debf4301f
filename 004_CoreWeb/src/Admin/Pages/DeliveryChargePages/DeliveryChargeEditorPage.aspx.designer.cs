using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Admin.PageElements;
using norteNia.BLL.Ajax;

namespace Core.Web.Admin.Pages.DeliveryChargePages
{
    public partial class DeliveryChargeEditorPage
    {
        protected UpdatePanel DeliveryChargeEditorUpdatePanel;

        protected HelpButton HelpButton;

        protected DeliveryChargeTabItem DetailsTab;

        protected DeliveryChargeEditor DeliveryChargeEditor;
    }
}
