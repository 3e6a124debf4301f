/*
 * Text input for a county that shows the county's name as its text. The county object is held only
 * in a field of this control instance, not in view state.
 */
namespace Core.Web.Objects.Controls.Region
{
    using norteNia.BLL.Address;

    public class CountyTextBox : TextBox, ICountyInput
    {
        private norteNia.BLL.Address.ICounty county;

        public norteNia.BLL.Address.ICounty County
        {
            get { return county; }
            set
            {
                county = value;
                // Setting null clears the field but leaves the displayed text as it was.
                if (value != null)
                {
                    PropertyValue = value.Name;
                }
            }
        }

        public void FillData(IAddress address)
        {
            County = Utility.AddressUtility.GetOrCreateCounty(address);
        }    
    }
}
