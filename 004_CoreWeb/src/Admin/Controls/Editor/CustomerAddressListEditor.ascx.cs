namespace Core.Web.Admin.Controls.Editor {
    using Objects.Controls;
    using Objects.Controls.Region;

    /// <summary>
    /// Adds the town, county and country field views to the drop-down address editor.
    /// </summary>
    public class CustomerAddressListEditor : AddressListEditor 
    {
        /// <summary>
        /// Field view of the town.
        /// </summary>
        protected FieldView TownFieldView;

        /// <summary>
        /// Field view of the county.
        /// </summary>
        protected FieldView CountyFieldView;

        /// <summary>
        /// Field view of the country.
        /// </summary>
        protected FieldView CountryFieldView;
    }
}
