namespace Core.Web.Admin.Pages.MediaFilePages
{
    public partial class MediaFileEditorPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel MediaFileEditorUpdatePanel;

        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;

        protected global::Core.Web.Admin.Controls.TabMenu.MediaFileTabItem DetailsTab;

        protected global::Core.Web.Admin.Controls.Editor.MediaFileEditor MediaFileEditor;

        protected global::Core.Web.Admin.Controls.TabMenu.MediaFileTabItem MediaFileCategoriesTab;

        protected global::Core.Web.Admin.Controls.Binding.MediaFiles.MediaFileCategoriesEditor MediaFileCategories;
    }
}
