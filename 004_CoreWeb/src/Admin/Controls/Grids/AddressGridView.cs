/*
 * Admin grid of a customer's addresses that also selects each town's name with its county and
 * country names. When a delete removes the customer's main delivery address, it gives the customer
 * a new one. DeleteSelectedItems checks the selection against the main address before the base
 * delete runs. Only after that delete succeeds does it bind the first saved address left in the
 * grid as the customer's main one through AddressService.
 */
using System.Collections.Generic;
using Core.DBO.Entity.Regions;
using norteNia.DAL.Queries.Expressions;
using norteNia.Controls.Collections;
using Core.DBO.Entity.Customers;
using norteNia.Core.Config;
using Core.Web.Constants;
using Core.DBO.Service.Regions;
using norteNia.Core.Commands;

namespace Core.Web.Admin.Controls.Grids
{
    public class AddressGridView : CoreGridView<Address>
    {
        public override IList<IColumn> SelectColumns
        {
            get
            {
                return new List<IColumn>(base.SelectColumns)
                           {
                               new PropertyColumn("Town.Name"),
                               new PropertyColumn("Town.County.Name"),
                               new PropertyColumn("Town.County.Country.Name")
                           };
            }
        }

        public override CommandResultInfo DeleteSelectedItems()
        {
            Customer currentCustomer = Global.EntityStorage.GetBean<Customer>().CurrentItem;
            // Without a current customer that has an id there is no one to rebind a main address
            // to, so the delete is refused before anything is removed.
            if (currentCustomer == null || !currentCustomer.CustomerID.HasValue)
                return new CommandResultInfo(CommandResults.Error);

            // Worked out before the base delete runs, while the main address still exists to
            // compare against.
            bool hasDeletedMainAddress = ItemsContainMainAddress(SelectedItems, currentCustomer);

            CommandResultInfo result = base.DeleteSelectedItems();
            // A failed delete, or one that left the main address alone, returns the base result
            // unchanged.
            if (!result.IsSuccess || !hasDeletedMainAddress)
                return result;

            return SetNewMainAddress(currentCustomer);
        }

        private static bool ItemsContainMainAddress(Dictionary<int, Address> selectedItems, Customer customer)
        {
            // A customer may have delivery addresses none of which is the default (main) one.
            Address mainAddress = AddressService.Instance.GetMainDeliveryAddress(customer.CustomerID);
            if (mainAddress == null)
                return false;
            foreach (var item in selectedItems)
            {
                if (item.Value.AddressID == mainAddress.AddressID)
                    return true;
            }
            return false;
        }

        private CommandResultInfo SetNewMainAddress(Customer currentCustomer)
        {
            Address address = GetFirstSavedAddress();
            // With no saved address left, the result is Error even though the delete itself
            // succeeded.
            if (address == null)
                return new CommandResultInfo(CommandResults.Error);

            AddressCustomer binding = AddressService.Instance.UpdateAddressCustomerBinding(
                                                            address,
                                                            currentCustomer,
                                                            true);
            if (binding == null)
                return new CommandResultInfo(CommandResults.Error);

            return new CommandResultInfo(CommandResults.Success);
        }

        private Address GetFirstSavedAddress()
        {
            if (Items == null)
                return null;

            foreach (var item in Items)
            {
                // Rows marked IsNew have no stored record and are skipped; with items [new, saved
                // A, saved B], A is returned.
                if (!item.IsNew)
                    return item;
            }
            return null;
        }
    }
}
