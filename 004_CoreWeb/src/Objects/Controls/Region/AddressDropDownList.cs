/*
 * Provides a dropdown base for address inputs that exposes a Filled event for subclasses to raise
 * after filling from an address.
 */
using System;
using System.Web.UI.WebControls;
using norteNia.BLL.Address;
using norteNia.DAL.BusinessObjects;
using norteNia.Controls.Inputs;
using norteNia.Controls;

namespace Core.Web.Objects.Controls.Region
{
    public class AddressDropDownList : DropDownList
    {
        public event EventHandler Filled;

        protected void FireFilledEvent()
        {
            // The check avoids invoking the event when no handler is attached.
            if (Filled != null)
            {
                Filled(this, EventArgs.Empty);
            }
        }
    }
}
