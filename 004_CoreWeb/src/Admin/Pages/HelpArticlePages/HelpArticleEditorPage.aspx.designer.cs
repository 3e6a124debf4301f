using Core.Web.Admin.Controls.Binding;
using Core.Web.Admin.Controls.Editor;
using Core.Web.Admin.Controls.TabMenu;
using Core.Web.Admin.PageElements;
using norteNia.BLL.Ajax;

namespace Core.Web.Admin.Pages.HelpArticlePages
{
    public partial class HelpArticleEditorPage
    {
        protected UpdatePanel HelpArticleEditorUpdatePanel;

        protected HelpButton HelpButton;

        protected HelpArticleTabItem DetailsTab;

        protected HelpArticleEditor HelpArticleEditor;

        protected HelpArticleTabItem ModulesTab;

        protected HelpArticleModulesEditor HelpArticleModulesControl;
    }
}
