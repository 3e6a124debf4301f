/*
 * Checks, on the shared test database, that deleting an address bound to a customer also removes
 * the address-customer link row. After the delete, the customer has no delivery addresses and no
 * link rows.
 */
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Regions;
using Core.DBO.Service.Regions;
using Core.Tests.Shared;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Queries.Expressions;
using Xunit;

namespace Core.Tests
{
    public class AddressDeleteTests : IClassFixture<ShopDatabase>
    {
        public AddressDeleteTests(ShopDatabase database)
        {
            // The fixture disconnects once it has built the schema, so each test class connects
            // again before it uses any entity.
            database.Connect();
        }

        [Fact]
        public void DeletingACustomersDeliveryAddressTakesItsLinkAlong()
        {
            Customer customer = new Customer { CustomerProfile = new CustomerProfile { FirstName = "Cara" } };
            Assert.True(customer.Save().IsSuccess);
            Address address = new Address("1 High Street", null, "AB1 2CD", null);
            Assert.True(address.Save().IsSuccess);
            AddressService.Instance.BindAddressToCustomer(address, customer);

            Assert.True(Factory<Address>.Current.Delete(address).IsSuccess);
            Assert.Empty(AddressService.Instance.GetDeliveryAddresses(customer.CustomerID));
            // The link rows are counted by customer ID because the address row is gone. Zero means
            // no link row outlived its address.
            Assert.Equal(0, Factory<AddressCustomer>.Current.GetCount(Expression.Equal(AddressCustomer.PCustomerID, customer.CustomerID)));
        }
    }
}
