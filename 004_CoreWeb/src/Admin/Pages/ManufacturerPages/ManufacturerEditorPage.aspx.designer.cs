using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Admin.PageElements;
using norteNia.BLL.Ajax;

namespace Core.Web.Admin.Pages.ManufacturerPages
{
    public partial class ManufacturerEditorPage
    {
        protected UpdatePanel ManufacturerEditorUpdatePanel;

        protected HelpButton HelpButton;

        protected ManufacturerTabItem DetailsTab;

        protected ManufacturerEditor ManufacturerEditor;
    }
}
