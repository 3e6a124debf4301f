/*
 * Keeps customer attribute values per session. Instance stores one storage object in the ASP.NET
 * session under a configured key, creating it on first use, and returns null when there is no
 * session. CustomerAttributeValues returns null while customer attributes are disabled and prefers
 * a list assigned explicitly. Otherwise it loads the values for the signed-in customer, reloads
 * only when the customer changes, and raises AttributeValuesChanged after each load or assignment.
 */
using System;
using System.Collections.Generic;
using Core.DBO.Entity.Attributes;
using Core.DBO.Entity.Customers;
using Core.DBO.Service.Attributes;
using Core.DBO.Service.Customers;
using Core.DBO.Static;
using norteNia.BLL.Security;
using norteNia.Core.Config.Constants;
using System.Web;
using Core.Web.Constants;

namespace Core.Web.Objects.Shopping
{
    public class AttributeValuesStorage:IAttributeValuesStorage
    {
        private bool attributeValuesSetExplicitly;
		private List<AttributeValue> customerAttributeValues;
        private Customer currentCustomer;
        private ISystemUser currentSystemUser;
	    private Customer customerForAttributeValues;
        private readonly Dictionary<int?, IEnumerable<AttributeValue>> dynamicValues = new Dictionary<int?, IEnumerable<AttributeValue>>();

        public static AttributeValuesStorage Instance
        {
            get
            {
                if ((HttpContext.Current.Session != null ) )
                {
                    var storage =
                        HttpContext.Current.Session[Config<SessionKeys>.Current.AttributeValues] as AttributeValuesStorage;
                    if (storage == null)
                    {
                        storage = new AttributeValuesStorage();
                        HttpContext.Current.Session[Config<SessionKeys>.Current.AttributeValues] = storage;
                    }

                    return storage;
                }

                return null;
            }
        }
	
		public List<AttributeValue> CustomerAttributeValues
        {
            get
            {
                if (!SiteOptionsCollection.Instance.IsCustomerAttributesEnabled)
                {
                    return null;
                }

                // The explicit flag is never cleared in this class, so once a list is assigned it
                // wins for the rest of the session, even after another customer signs in.
                if (attributeValuesSetExplicitly)
                {
                    return customerAttributeValues;
                }

                var customer = CurrentCustomer;

                if (customer == null)
                {
                    // With no customer, the last loaded list is returned, which may be null or
                    // belong to a customer seen earlier.
                    return customerAttributeValues ;
                }

                if (customer.Equals(customerForAttributeValues))
                {
                    return customerAttributeValues;
                }

                customerAttributeValues =
						AttributeValueService.Instance.GetAttributeValuesForCustomer(customer.CustomerProfile);

		        customerForAttributeValues = customer;

                // The event is raised inside the getter, so subscribers run during an ordinary
                // property read.
                FireAttributeValuesChanged();
                return customerAttributeValues;

            }
            set
            {
                customerAttributeValues = value;
                attributeValuesSetExplicitly = true;
                FireAttributeValuesChanged();
            }
        }

	    public event EventHandler AttributeValuesChanged;

        private Customer CurrentCustomer
        {
			 get
            {
                var user = SecurityController.CurrentUser;
               
                    // The customer is looked up again whenever the user object differs from the
                    // cached one, and on every read while no user is cached.
                    if (currentSystemUser == null || user != currentSystemUser)
                    {
                        currentSystemUser = user;
                        currentCustomer = CustomerService.Instance.GetCustomerByAccount(SecurityController.CurrentUser);
                    }
        
                return currentCustomer;
            }
        }

        public  Dictionary<int?, IEnumerable<AttributeValue>> DynamicValues
        {
            get{return dynamicValues;}   
        }

        private void FireAttributeValuesChanged()
        {
            // Copying the delegate first keeps a handler removed between the null check and the
            // call from causing a null invocation.
            EventHandler handler = AttributeValuesChanged;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
        }
    }
}
