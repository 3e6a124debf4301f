/*
 * Text input for a town that keeps the town object in view state under the client ID plus a
 * configured suffix, so it survives postbacks, and shows the town's name as its text. FillData
 * resolves the town from an address and stores it through the Town property.
 */
namespace Core.Web.Objects.Controls.Region
{
    using norteNia.BLL.Address;
    using norteNia.Core.Config.Constants;

    public class TownTextBox : TextBox, ITownInput
    {
        public string ValueViewStateKey
        {
            get { return ClientID + Config<Constants.SessionKeys>.Current.Value; }
        }

        public norteNia.BLL.Address.ITown Town
        {
            get { return ViewState[ValueViewStateKey] as norteNia.BLL.Address.ITown; }
            set
            {
                ViewState[ValueViewStateKey] = value;
                // A null town is stored, but the displayed text is left unchanged.
                if (value != null)
                {
                    PropertyValue = value.Name;
                }
            }
        }

        public void FillData(IAddress address)
        {
            Town = Utility.AddressUtility.GetOrCreateTown(address);
        }
    }
}
