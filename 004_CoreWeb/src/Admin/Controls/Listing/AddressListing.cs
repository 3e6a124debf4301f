/*
 * Lists addresses. On each data retrieval it limits the grid to the delivery addresses of the
 * customer currently held in the entity storage.
 */
using System;
using System.Web.UI.WebControls;
using norteNia.Controls;
using norteNia.Controls.Collections.GridColumns;
using norteNia.DAL.Queries.Expressions;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Regions;
using Core.DBO.Service.Regions;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Listing
{
    public class AddressListing : CoreListingControl<Address>
    {
        protected FilterTextBox SearchBox;

        protected void DataRetrievingHandler(object sender,
                                             EventArgs e)
        {
            Customer customer = Global.EntityStorage.GetBean<Customer>().CurrentItem;

            // With no current customer, or a customer without an ID, the grid's default condition
            // is left unchanged.
            if (customer != null &&
                customer.CustomerID != null)
            {
                Grid.DefaultCondition = AddressService.Instance.
                    BuildDeliveryAddressesCondition(customer.CustomerID, false);
            }
        } 
    }
}
