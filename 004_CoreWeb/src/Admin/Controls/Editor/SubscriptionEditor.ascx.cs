/*
 * Declares the title and description inputs and a message box for editing a Subscription. Loading,
 * validation and saving are inherited unchanged from the generic bean editor.
 */
using Core.DBO.Entity.Subscriptions;

namespace Core.Web.Admin.Controls.Editor
{
    public class SubscriptionEditor : Core.Web.Objects.Controls.BeanEditorControl<Subscription>
    {
        protected norteNia.Controls.CollapsableBox Messages;
        protected Core.Web.Objects.Controls.FieldView TitleFieldView;
        protected Core.Web.Objects.Controls.TextBox Title;
        protected Core.Web.Objects.Controls.FieldView DescriptionFieldView;
        protected Core.Web.Objects.Controls.TextBox Description;
    }
}
