namespace Core.Web.Admin.Controls.Editor
{
    using System;
    using Core.DBO.Entity.Regions;
    using Core.DBO.Service.Regions;
    using Core.Web.Objects.Controls;

    /// <summary>
    /// Editor for a county with a name and a country chosen through an auto-complete box.
    /// </summary>
    public class CountyEditor : BeanEditorControl<County>
    {

        /// <summary>
        /// Overrides OnInit method.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The country service is registered under the auto-complete field's own service key,
            // so suggestion requests from that box are answered by CountryService.
            this.ApplicationInstance.AutoCompleteProvider.RegisterService(
                                                                            CountryField.ServiceKey,
                                                                            CountryService.Instance
                                                                         );
            // The field view displays the auto-complete box as its input.
            CountryFieldView.InputToDisplay = CountryField;
        }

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
        protected TextBox Name;

        /// <summary>
        /// Field view of the country.
        /// </summary>
        protected FieldView CountryFieldView;

        /// <summary>
        /// Lookup of the country.
        /// </summary>
        protected Lookup CountryLookup;

        /// <summary>
        /// Auto complete text box which allows entering country.
        /// </summary>
        protected AutoCompleteTextBox CountryField;
    }
}
