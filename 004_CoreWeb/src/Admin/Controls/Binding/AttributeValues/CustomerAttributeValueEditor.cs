using Core.DBO.Entity.Customers;
using Core.Web.Objects.Controls;

namespace Core.Web.Admin.Controls.Binding.AttributeValues
	{
	/// <summary>
	/// This is a custom editor control for editing customer attribute multi values.
	/// </summary>
	public class CustomerAttributeValueEditor : EntityAttributeValueEditor<CustomerProfile, CustomerAttributeValue>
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

		/// <summary>
    /// Sets extended values to be saved with the properties.
    /// </summary>
    protected override void SetExtendedValues()
      {
			base.SetExtendedValues();

			// The base values are set first, then the binding is linked to the profile being
			// edited. MainEntity must be set before saving.
			this.Entity.CustomerProfile = this.MainEntity;
      }

		#endregion
		}
	}
