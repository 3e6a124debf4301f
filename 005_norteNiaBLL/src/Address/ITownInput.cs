using norteNia.Controls.Inputs.Common;

namespace norteNia.BLL.Address
{
    /// <summary>
    /// Input of the town of an address.
    /// </summary>
    public interface ITownInput : IAddressControl
    {
        ITown Town { get; set; }

        /// <summary>
        /// Template of the input: its display name and whether it is required.
        /// </summary>
        IControlTemplate Template { get; }

        void Clear();
    }
}
