namespace Core.Web.Admin.Controls.Editor
{
    public partial class HelpArticleEditor
    {
        protected global::norteNia.Controls.CollapsableBox Messages;
        protected global::Core.Web.Objects.Controls.FieldView TitleFieldView;
        protected global::Core.Web.Objects.Controls.TextBox TitleField;
        protected global::Core.Web.Objects.Controls.FieldView ShortDescriptionViewFieldView;
        protected global::Core.Web.Objects.Controls.TextBox ShortDescription;
        protected global::Core.Web.Objects.Controls.FieldView HelpArticleTypeFieldView;
        protected global::Core.Web.Objects.Controls.DropDownList HelpArticleType;
        protected global::Core.Web.Objects.Controls.FieldView ContentFieldView;
        protected global::Core.Web.Objects.Controls.TextArea ContentText;
    }
}
