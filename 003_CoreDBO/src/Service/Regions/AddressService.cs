/*
 * Manages addresses and the AddressCustomer rows that bind them to customers as delivery
 * addresses. Delivery address lookups filter addresses by an IN subquery over AddressCustomer,
 * optionally limited to the customer's main binding. The binding methods clear a customer's
 * current main binding before saving a new main one, and throw DBException when a save fails.
 * CountyService is a separate singleton that searches counties by name only.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Entity.Customers;
using Core.DBO.Entity.Regions;
using norteNia.BLL;
using norteNia.BLL.Address;
using norteNia.Core.Commands;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Common;
using norteNia.DAL.MetaData;

using norteNia.DAL.Queries;
using norteNia.DAL.Queries.Expressions;

namespace Core.DBO.Service.Regions
{
    public class AddressService : Factory<Address>
    {
        private static readonly Object syncRoot = new Object();
       
        private static AddressService instance;
        /// <summary>
        /// Built once with empty texts and no town; every read of EmptyAddress returns this same
        /// object.
        /// </summary>
        private static readonly Address emptyAddress = new Address(string.Empty, string.Empty, string.Empty, (ITown)null);

        public static AddressService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new AddressService();

                        Current = instance;
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Gets the empty address.
        /// </summary>
        /// <value>The empty address.</value>
        public static Address EmptyAddress
        {
            get { return emptyAddress; }
        }

        public List<Address> GetDeliveryAddresses(Int32? customerID)
        {
            // mainOnly false returns every delivery address bound to the customer, main or not.
            return GetItems(BuildDeliveryAddressesCondition(customerID, false));
        }

        public Address GetMainDeliveryAddress(Int32? customerID)
        {
            // GetUniqueResult expects a single row; the binding methods support that by demoting
            // the old main binding before another is made main.
            return GetUniqueResult(BuildDeliveryAddressesCondition(customerID, true));
        }

        public ICriterion BuildDeliveryAddressesCondition(Int32? customerID, Boolean mainOnly)
        {
            // Every lookup is limited to delivery bindings.
            ICriterion clause = Expression.Equal(AddressCustomer.PIsDeliveryAddress, true);
            if (mainOnly)
            {
                clause = Expression.And(clause, Expression.Equal(AddressCustomer.PIsMain, true));
            }

            var query = new SelectQuery(true);
            query.Mapping = EntityInfo<AddressCustomer>.Current;
            query.AddColumn("Address.AddressID");
            query.AddWhereClause(
                Expression.And(
                    Expression.Equal(AddressCustomer.PCustomerID, customerID),
                    clause)
                );

            // Only the criterion is built, so callers can combine it with other conditions before
            // running it.
            return Expression.In("AddressID", query);
        }

        public AddressCustomer BindAddressToCustomer(Address address, Customer customer)
        {
            // This overload always makes the new binding the main one, demoting any current main
            // binding.
            return BindAddressToCustomer(address, customer, true);
        }

        public AddressCustomer BindAddressToCustomer(Address address, Customer customer, Boolean isMain)
        {
            if (isMain)
            {
                // Demoting first keeps one main binding per customer once the new binding is
                // saved.
                RemoveMainAttributeFromCustomerBindings(customer);
            }

            var binding = new AddressCustomer();
                binding.Address = address;
                binding.Customer = customer;
                // Every binding made here is marked as a delivery address.
                binding.IsDeliveryAddress = true;
                binding.IsMain = isMain;

            // If this save fails, the demotion above has already been saved by then.
            CommandResultInfo result = binding.Save();
            if (!result.IsSuccess)
            {
                throw new DBException(result.Description);
            }
            return binding;
        }

        public AddressCustomer UpdateAddressCustomerBinding(Address address, Customer customer, Boolean isMain)
        {
            var condition = Expression.Equal("Customer.CustomerID", customer.CustomerID)
                                                           .And(Expression.Equal("Address.AddressID", address.AddressID));
            // Finds the existing binding for this exact customer and address pair.
            AddressCustomer binding = Factory<AddressCustomer>.Current.GetUniqueResult(condition);

            if (binding == null)
            {
                // With no binding yet, a new delivery binding is created with the requested main
                // flag.
                binding = BindAddressToCustomer(address, customer, isMain);
            }
            else if (binding.IsMain != isMain)
            {
                if (isMain)
                {
                    // Other bindings are demoted only when this one becomes main; turning main off
                    // touches no other row.
                    RemoveMainAttributeFromCustomerBindings(customer);
                }
                binding.IsMain = isMain;

                CommandResultInfo result = binding.Save();
                if (!result.IsSuccess)
                {
                    throw new DBException(result.Description);
                }
            }

            // When the flag already matches, nothing is saved and the loaded binding is returned
            // as is.
            return binding;
        }

        public Boolean AddressIsMain(Customer customer, Address address)
        {
            // Example: the main delivery address is 7; address 7 gives true, address 9 gives
            // false, and a customer with no main address gives false.
            var mainDeliveryAddress = GetMainDeliveryAddress(customer.CustomerID);

            if (mainDeliveryAddress == null)
            {
                return false;
            }

            return address.AddressID == mainDeliveryAddress.AddressID;
        }

        private void RemoveMainAttributeFromCustomerBindings(Customer customer)
        {
            var condition = Expression.Equal("Customer.CustomerID", customer.CustomerID)
                .And(Expression.Equal("IsMain", true));
            // The condition does not check IsDeliveryAddress, so the main binding found here can
            // be any of the customer's bindings marked main.
            AddressCustomer binding = Factory<AddressCustomer>.Current.GetUniqueResult(condition);

            if (binding != null)
            {
                binding.IsMain = false;

                CommandResultInfo result = binding.Save();
                if (!result.IsSuccess)
                {
                    throw new DBException(result.Description);
                }
            }
        }
    }

    /// <summary>
    /// Lazily created singleton that registers itself as Current, like the other services here.
    /// </summary>
    public class CountyService : Factory<County>
    {
        private static readonly Object syncRoot = new Object();
        private static CountyService instance;

        public static CountyService Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new CountyService();

                        Current = instance;
                    }
                    return instance;
                }
            }
        }

        public override String[] SearchColumns
        {
            // Name is the only column searched, and each read builds a new array.
            get { return new String[] { "Name" }; }
        }
    }
}
