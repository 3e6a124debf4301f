using Core.DBO.Entity.Customers;
using Core.DBO.Service.Attributes;
using norteNia.Core.Config.Constants;
using norteNia.DAL.Queries.Expressions;

namespace Core.Web.Admin.Controls.Binding.AttributeValues
	{
	/// <summary>
	/// Used to show customer attributes.
	/// </summary>
  public class CustomerAttributesViewer : EntityAttributesViewer<CustomerProfile, CustomerAttributeValue>
		{		
		#region Protected members
		
		/// <summary>
    /// Gets the path to the control used to edit the attribute values collection.
    /// </summary>
    protected override string AttributeValueControlPath
      {
      get
        {
        // Both values come from configuration, so the viewer control and its id prefix change with
        // config and not with code.
        return Config<Constants.Constants>.Current.CustomerAttributeValueViewerControlPath;
        }
      }

    /// <summary>
    /// Gets the prefix of the wrapped control id.
    /// </summary>
    protected override string AttributeValueControlIdPrefix
      {
      get
        {
        return Config<Constants.Constants>.Current.CustomerAttributeValueViewerPrefix;
        }
      }

    /// <summary>
    /// Gets the criteria for selecting the customer's binding attributes.
    /// </summary>
    /// <returns>Returns the binding attributes criteria.</returns>
    protected override ICriterion GetAttributesCriterion()
      {
      // This criterion decides which attributes get a row in the viewer. Changing it in the
      // service changes every customer attribute view.
      return AttributeService.Instance.GetCustomerAttributesCriterion();
      }

		#endregion
		}
	}
