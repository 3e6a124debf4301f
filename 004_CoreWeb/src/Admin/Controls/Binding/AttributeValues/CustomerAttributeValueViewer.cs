using Core.DBO.Entity.Customers;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Binding.AttributeValues
	{
	/// <summary>
	/// This is the custom viewer control for viewing customer attribute multi values.
	/// </summary>
	public class CustomerAttributeValueViewer : EntityAttributeValueViewer<CustomerProfile, CustomerAttributeValue>
		{
		#region Controls

		/// <summary>
		/// Backing store for the value control.		
		/// </summary>
		protected FieldView AttributeValueFieldView;
		#endregion

		#region Public members

		#endregion

		#region Private members

		#endregion
		}
	}
