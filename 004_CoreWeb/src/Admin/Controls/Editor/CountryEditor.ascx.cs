namespace Core.Web.Admin.Controls.Editor
{
    using Core.DBO.Entity.Regions;
    using Core.Web.Objects.Controls;

    /// <summary>
    /// Editor for a country's name, code and order number; all behaviour comes from
    /// BeanEditorControl.
    /// </summary>
    public class CountryEditor : BeanEditorControl<Country>
    {
        /// <summary>
        /// Collapsable box holding the messages.
        /// </summary>
        protected norteNia.Controls.CollapsableBox Messages;

        /// <summary>
        /// Field view of the name.
        /// </summary>
        protected FieldView NameFieldView;

        /// <summary>
        /// Text box which allows entering name.
        /// </summary>
        protected TextBox NameTextBox;

        /// <summary>
        /// Field view of the code.
        /// </summary>
        protected FieldView CodeFieldView;

        /// <summary>
        /// Text box which allows entering code.
        /// </summary>
        protected TextBox CodeTextBox;

        /// <summary>
        /// Field view of the order number.
        /// </summary>
        protected FieldView OrderNumberFieldView;

        /// <summary>
        /// Text box which allows entering order number.
        /// </summary>
        protected TextBox OrderNumberTextBox;
    }
}
