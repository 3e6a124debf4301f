/*
 * Read-only customer data for payment: names and title, town, three address lines plus a combined
 * Address, phone, postcode and profile number.
 */
using norteNia.BLL.Address;

namespace norteNia.BLL.Payment
{
    public interface ICustomer
    {
        string FirstName { get;}
        string LastName { get;}
        string Name { get;}
        string Title { get; }
        ITown Town { get; }
        string Address1 { get; }
        string Address2 { get; }
        string Address3 { get; }
        string Address { get;}
        string Phone { get; }
        string Postcode { get; }
        int ProfileNumber { get;}
    }
}
