using norteNia.Controls.Inputs.Common;

namespace norteNia.BLL.Address
{
    /// <summary>
    /// Input of the country of an address.
    /// </summary>
    public interface ICountryInput : IAddressControl
    {
        ICountry Country { get; set; }

        /// <summary>
        /// Template of the input: its display name and whether it is required.
        /// </summary>
        IControlTemplate Template { get; }

        void Clear();
    }
}
