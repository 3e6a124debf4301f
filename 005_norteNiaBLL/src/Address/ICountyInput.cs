using norteNia.Controls.Inputs.Common;

namespace norteNia.BLL.Address
{
    /// <summary>
    /// Input of the county of an address.
    /// </summary>
    public interface ICountyInput : IAddressControl
    {
        ICounty County { get; set; }

        /// <summary>
        /// Template of the input: its display name and whether it is required.
        /// </summary>
        IControlTemplate Template { get; }

        void Clear();
    }
}
