/*
 * Provides a text box alternative for country input that keeps the ICountry in a field and shows
 * its Name.
 */
using norteNia.BLL.Address;
using Core.DBO.Entity.Regions;
using Core.Web.Objects.Utility;

namespace Core.Web.Objects.Controls.Region
{
    public class CountryTextBox : TextBox, ICountryInput
    {
        private ICountry country;

        public ICountry Country
        {
            get { return country; }
            set 
            { 
                country = value;

                // Assigning null clears the stored country but leaves the displayed text
                // unchanged.
                if (value != null)
                {
                    PropertyValue = value.Name;
                }
            }
        }
        
        public void FillData(IAddress address)
        {
            // Resolves the country the same way as CountryDropDownList, but raises no Filled
            // event.
            Country = AddressUtility.GetOrCreateCountry(address);
        }
    }
}
