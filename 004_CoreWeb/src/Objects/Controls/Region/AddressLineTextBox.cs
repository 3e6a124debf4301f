/*
 * Provides a text box that shows the line of an IAddress selected by LineNumber.
 */
using norteNia.Controls;
using norteNia.BLL.Address;

namespace Core.Web.Objects.Controls.Region
{
    public class AddressLineTextBox : TextBox, norteNia.BLL.Address.IAddressControl
    {
        private int lineNumber;
        public int LineNumber
        {
            get 
            { 
                return lineNumber; 
            }
            set 
            { 
                lineNumber = value; 
            }
        }

        public void FillData(IAddress address)
        {
            // LineNumber should be set before FillData, because it defaults to 0 and that is the
            // value passed to GetAddressLine.
            Text = address.GetAddressLine(LineNumber);
        }
    }
}
