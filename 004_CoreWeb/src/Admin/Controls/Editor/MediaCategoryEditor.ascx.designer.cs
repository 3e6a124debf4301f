namespace Core.Web.Admin.Controls.Editor
{
    public partial class MediaCategoryEditor
    {
        protected global::norteNia.Controls.CollapsableBox Messages;
        protected global::Core.Web.Objects.Controls.FieldView TitleFieldView;
        protected global::Core.Web.Objects.Controls.TextBox Title;
        protected global::Core.Web.Objects.Controls.FieldView ParentFieldView;
        protected global::Core.Web.Admin.Controls.Trees.MediaCategoryParentList ParentCategoryField;
        protected global::Core.Web.Objects.Controls.FieldView CategoryTypeFieldView;
        protected global::Core.Web.Objects.Controls.DropDownList CategoryTypeField;
    }
}
