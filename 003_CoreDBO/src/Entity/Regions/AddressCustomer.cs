/*
 * Links an Address to a Customer through rows of the AddressCustomers table. Flags record whether
 * the address is used for delivery and whether it is the customer's default. Both ends are
 * many-to-one relations with ParseInnerProperties set to false. The constants give dotted paths
 * such as "Customer.CustomerID" to the keys of the related objects.
 */
using Core.DBO.Entity.Customers;
using norteNia.Core;
using norteNia.DAL.Attributes.Schema;
using norteNia.DAL.BusinessObjects;

namespace Core.DBO.Entity.Regions
{
    /// <summary>
    /// A class that represents an AddressCustomer Object.
    /// </summary>
    [Table("AddressCustomers")]
    public class AddressCustomer : DBBusinessObject<AddressCustomer>
    {		
        #region props
		
        #region Public Property Names
		public const string PAddressID          = "Address.AddressID";
        public const string PAddressCustomerID  = "AddressCustomerID";
        public const string PAddress            = "Address";
		public const string PCustomer           = "Customer";        
		public const string PCustomerID         = "Customer.CustomerID";
        public const string PIsDeliveryAddress  = "IsDeliveryAddress";
        public const string PIsMain             = "IsMain";
		#endregion
        #region Fields		
		private int addressCustomerID;		
		private bool isDeliveryAddress;
		private bool isMain;
		private Address address;
		private Core.DBO.Entity.Customers.Customer customer;
		private bool isDebugObject;
        #endregion
		
		#region Public Properties

        /// <summary>
        /// Unlike the nullable AddressID on Address, this key is a plain int, so an unsaved row
        /// reads as 0.
        /// </summary>
        [Column]
        [PrimaryKey]
        public int AddressCustomerID
		{
			get{ return addressCustomerID; }
			set{ addressCustomerID = value; }
		}	

        [Column]	
        [DisplayName("Is Delivery Addresss")]
		public bool IsDeliveryAddress
		{
			get{ return isDeliveryAddress; }
			set{ isDeliveryAddress = value; }
		}		

        /// <summary>
        /// Nothing in this class keeps IsMain unique per customer. Setting it on one row does not
        /// clear it on the customer's other rows here.
        /// </summary>
        [Column]
		[DisplayName("Use as default")]			
		public bool IsMain
		{
			get{ return isMain; }
			set{ isMain = value; }
		}
		
        [ManyToOneRelation("AddressID", "AddressID", "Addresses", "AddressID", ParseInnerProperties = false)]
		public Address Address
		{
            get{ return address; }
			set{ address = value; }
		}
		
        [ManyToOneRelation("CustomerID", "CustomerID", "Customers", "CustomerID", ParseInnerProperties = false)]
        public Core.DBO.Entity.Customers.Customer Customer
		{
            get{ return customer; }
			set{ customer = value; }
		}
    
        [Column]
        public override bool IsDebugObject
        {
            get{ return isDebugObject; }
            set{ isDebugObject = value; }
        }
        
        #endregion
		#endregion
	}
}
