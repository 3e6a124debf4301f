/*
 * Label that shows a collection of customers.
 */
namespace Core.Web.Admin.Controls.CollectionLabels {
    using Core.DBO.Entity.Customers;
    using Core.Web.Objects.Controls;

    public class CustomersLabel : CollectionLabel<Customer> {
    }
}
