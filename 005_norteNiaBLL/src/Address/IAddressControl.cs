/*
 * Contract for a control that is filled from an IAddress.
 */
namespace norteNia.BLL.Address
{
    public interface IAddressControl
    {
        void FillData(IAddress address);
    }

}
