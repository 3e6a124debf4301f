using Core.DBO.Entity.Customers;

namespace Core.Web.Objects.Presentation
{
    /// <summary>
    /// Page that knows the signed-in customer; null when nobody is signed in.
    /// </summary>
    public interface ICustomerPage
    {
        Customer CurrentCustomer { get; }
    }
}
