/*
 * Links a customer profile to one attribute value, as a row of CustomerAttributeValues. Both
 * references are required many-to-one relations saved with CascadeTypes.None. BindingEntity names
 * the same two key paths as PCustomerProfileID and PAttributeValueID. The class has no Config
 * override and no logic in its accessors.
 */
using norteNia.DAL.Attributes.Schema;
using Core.DBO.Entity.Attributes;
using norteNia.DAL.BusinessObjects;
using norteNia.DAL.Enums;
using norteNia.Validation.Attributes;
using System;
using norteNia.Core.Config.Constants;

namespace Core.DBO.Entity.Customers
{
	/// <summary>
	/// Entity for CustomerAttributeValues.
	/// </summary>
	[Table ("CustomerAttributeValues", EntityTitle = "Customer Attribute Value")]
	[BindingEntity ("CustomerProfile", "AttributeValue", "CustomerProfile.CustomerProfileID", "AttributeValue.AttributeValueID")]
	public class CustomerAttributeValue : DBBusinessObject<CustomerAttributeValue>
	{
		#region Properties
		
		public const string PCustomerAttributeValueID = "CustomerAttributeValueID";
		
		private Nullable<int> customerAttributeValueID;
		[Column, RequiredValidator, PrimaryKey]
		public Nullable<int> CustomerAttributeValueID {
			get {
				return customerAttributeValueID;
			}
			set {
				customerAttributeValueID = value;
			}
		}
		
		public const string PAttributeValue = "AttributeValue";
		public const string PAttributeValueID = "AttributeValue.AttributeValueID";
		/// <summary>
		/// Path through AttributeValue to that value's AttributeID, one level past the relation's
		/// own key.
		/// </summary>
		public const string PAttributeID = "AttributeValue.AttributeID";
		
		private AttributeValue attributeValue;
		/// <summary>
		/// Required like CustomerProfile, so validation fails when either side of the link is
		/// missing.
		/// </summary>
		[RequiredValidator, SaveAction (CascadeTypes.None), ManyToOneRelation ("AttributeValueID", "AttributeValueID", "AttributeValues", "AttributeValueID")]
		public AttributeValue AttributeValue {
			get {
				return attributeValue;
			}
			set {
				attributeValue = value;
			}
		}
		
		public const string PCustomerProfile = "CustomerProfile";
		public const string PCustomerProfileID = "CustomerProfile.CustomerProfileID";
		
		private CustomerProfile customerProfile;
		[RequiredValidator, SaveAction (CascadeTypes.None), ManyToOneRelation ("CustomerProfileID", "CustomerProfileID", "CustomerProfiles", "CustomerProfileID")]
		public CustomerProfile CustomerProfile {
			get {
				return customerProfile;
			}
			set {
				customerProfile = value;
			}
		}
		
		public const string PIsDebugObject = "IsDebugObject";
		
		private Boolean isDebugObject;
		/// <summary>
		/// DisplayName uses a literal equal to PIsDebugObject rather than the constant.
		/// </summary>
		[Column, DisplayName ("IsDebugObject")]
		public override Boolean IsDebugObject {
			get {
				return isDebugObject;
			}
			set {
				isDebugObject = value;
			}
		}
		#endregion
	}
}
