namespace Core.Web.Admin.Pages.MediaCategoryPages
{
    public partial class MediaCategoryEditorPage
    {
        protected global::norteNia.BLL.Ajax.UpdatePanel MediaCategoryEditorUpdatePanel;

        protected global::Core.Web.Admin.PageElements.HelpButton HelpButton;

        protected global::Core.Web.Admin.Controls.TabMenu.MediaCategoryTabItem DetailsTab;

        protected global::Core.Web.Admin.Controls.Editor.MediaCategoryEditor MediaCategoryEditor;

        protected global::Core.Web.Admin.Controls.TabMenu.MediaCategoryTabItem MediaCategoryFilesTab;

        protected global::Core.Web.Admin.Controls.Binding.MediaFiles.MediaCategoryFilesEditor MediaCategoryFilesEditor;
    }
}
